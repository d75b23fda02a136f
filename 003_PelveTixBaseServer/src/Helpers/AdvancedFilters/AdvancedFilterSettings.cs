using System;

namespace PelveTix.Base.Server.Helpers.AdvancedFilters
{
    public class AdvancedFilterSettings
    {
        public string AdvancedFilterIndexFolder { get; set; }
    }
     
    public static class AdvancedFilterSettingsManager
    {
        /// <summary>
        /// The folder is joined under the web root; for example "wwwroot" and "filters" become
        /// "wwwroot/filters". Without a web root the folder is taken as it is.
        /// </summary>
        public static AdvancedFilterSettings Create(string advancedFilterIndexFolder, string webRootPath)
        {
            AdvancedFilterSettings advancedFilterSettings = new AdvancedFilterSettings()
            {
                AdvancedFilterIndexFolder = Path.Combine(webRootPath ?? string.Empty, advancedFilterIndexFolder)
            };

            Validate(advancedFilterSettings);
            return advancedFilterSettings;
        }

        /// <summary>
        /// Throws ArgumentNullException if the combined path is null or empty.
        /// </summary>
        private static void Validate(AdvancedFilterSettings settings)
        {
            if (string.IsNullOrEmpty(settings.AdvancedFilterIndexFolder))
            {
                throw new ArgumentNullException(nameof(settings.AdvancedFilterIndexFolder) + " is null or empty!");
            }
        }
    }
}
