using System;

namespace PelveTix.Base.Server.Helpers.Search
{
    public static class SearchSettingsManager
    {
        public static SearchSettings Create(string searchIndexFolder, string webRootPath)
        {
            // Example: webRootPath "/site" and folder "idx" give "/site/idx"; without a web root the
            // folder is taken as it is (relative to the working folder).
            var settings = new SearchSettings()
            {
                SearchIndexFolder = Path.Combine(webRootPath ?? string.Empty, searchIndexFolder)
            };

            Validate(settings);
            
            return settings;
        }
        
        private static void Validate(SearchSettings settings)
        {
            // Fails when neither a web root nor a folder is given (a null folder already throws in
            // Path.Combine).
            if (string.IsNullOrEmpty(settings.SearchIndexFolder))
            {
                throw new ArgumentNullException("SearchIndexFolder is null or empty!");
            }
        }
    }
}
