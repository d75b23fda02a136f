/*
 * Reads bundleconfig.json, a JSON array of bundles, to expand a bundle into the separate files it
 * is built from. The chosen bundle is the first whose output file name ends with the requested
 * path, ignoring case. Unpack turns its input files into one script or stylesheet tag each.
 * IsValid reports whether the bundle has an output name and input files. GetAppSettingEnvironments
 * lists environment names taken from the appsettings files in a folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Html;
using Newtonsoft.Json;

namespace PelveTix.Base.Server.Code.Bundler
{
    public class Bundler
    {

        /// <summary>
        /// Returns null when the config file is missing or no bundle matches. A bundlePath ending
        /// in .js yields script tags; anything else yields stylesheet links.
        /// </summary>
        public static HtmlString Unpack(string baseFolder, string bundlePath)
        {
            var configFile = Path.Combine(baseFolder, BundleFileName);

            var bundle = GetBundle(configFile, bundlePath);
            if (bundle == null)
                return null;

            // Drops the first VirtualFolder.Length (8) characters, so input files are expected to
            // start with "wwwroot/". For example, "wwwroot/js/site.js" becomes the tag src
            // '/js/site.js'.
            var outputUrls = bundle.InputFiles.Select(file => file.Substring(VirtualFolder.Length));
            var result = bundlePath.EndsWith(".js")
                        ? outputUrls.Select(inputFile => "<script src='/" + inputFile + "' type='text/javascript'></script>")
                        : outputUrls.Select(inputFile => "<link rel='stylesheet' href='/" + inputFile + "' />");
            return new HtmlString(string.Join("\n", result));
        }

        public const string VirtualFolder = "wwwroot/";
        public const string BundleFileName = "bundleconfig.json";
        public const string ImportantOutputFileName = "wwwroot/bundles/js/admin_fentevia_scripts.js";

        public static HtmlString GetAppSettingEnvironments(string baseFolder)
        {
            var envs = new List<string>();
            
            // Matches on the full path and skips the base, Staging and Production files, so
            // appsettings.Development.json, for example, is kept.
            var appSettingFiles = Directory.GetFiles(baseFolder).Where(x => x.Contains("appsettings") && !x.Contains("appsettings.json") && !x.Contains("appsettings.Staging") && !x.Contains("appsettings.Production")).ToList();
            foreach (var file in appSettingFiles)
            {
                var startStr = "appsettings.";
                var endStr = ".json";
                // Takes the text between the first "appsettings." and the first ".json" in the
                // path, so "/app/appsettings.Local.json" gives "Local".
                var start = file.IndexOf(startStr) + startStr.Length;
                var end = file.IndexOf(endStr);

                envs.Add(file.Substring(start, end - start).Trim());
            }

            var aspNetCoreEnv = new HtmlString(string.Join(",", envs));

            return aspNetCoreEnv;
        }

        public static Bundle GetBundle(string configFile, string bundlePath)
        {
            if (!FileExists(configFile))
                return null;

            return GetBundleFromFile(configFile, bundlePath);
        }

        public static BundleValidCheck IsValid(string configFile, string bundlePath)
        {
            if (!FileExists(configFile))
            {
                return new BundleValidCheck {IsSuccess = false, ErrorMessage = "File not exists with path: " + configFile};
            }

            var bundle = GetBundleFromFile(configFile, bundlePath);
            if (bundle != null && bundle.InputFiles != null && bundle.InputFiles.Count > 0 && !string.IsNullOrEmpty(bundle.OutputFileName))
            {
                return new BundleValidCheck {IsSuccess = true, ErrorMessage = null, OutputFileName = bundle.OutputFileName, InputFiles = bundle.InputFiles};
            }

            return new BundleValidCheck {IsSuccess = false, ErrorMessage = "BundleOutPut not valid! Check the bundlePath! Path: " + bundlePath};
        }

        private static Bundle GetBundleFromFile(string configFile, string bundlePath)
        {
            IEnumerable<Bundle> bundleConfig = JsonConvert.DeserializeObject<IEnumerable<Bundle>>(File.ReadAllText(configFile));
            // Deserialization throws on malformed JSON, and the first matching bundle wins.
            return bundleConfig.Where(b => b.OutputFileName.EndsWith(bundlePath, System.StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
        }

        private static bool FileExists(string configFile)
        {
            var fileInfo = new FileInfo(configFile);
            if (!fileInfo.Exists)
                return false;
            return true;
        }

    }
}
