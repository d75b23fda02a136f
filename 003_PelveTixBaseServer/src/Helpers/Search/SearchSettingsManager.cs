using System;

namespace PelveTix.Base.Server.Helpers.Search
{
    public static class SearchSettingsManager
    {
        public static SearchSettings Create(string searchIndexFolder, string webRootPath)
        {
            // Example: webRootPath "C:\site" and folder "idx" give "C:\site\idx"; the backslash
            // separator is fixed.
            var settings = new SearchSettings()
            {
                SearchIndexFolder = $"{webRootPath}\\{searchIndexFolder}"
            };

            Validate(settings);
            
            return settings;
        }
        
        private static void Validate(SearchSettings settings)
        {
            // A null folder argument still yields a non-empty path, so this check only fails when
            // the combined string is empty.
            if (string.IsNullOrEmpty(settings.SearchIndexFolder))
            {
                throw new ArgumentNullException("SearchIndexFolder is null or empty!");
            }
        }
    }
}
