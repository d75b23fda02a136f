/*
 * Builds the HTML link and script tags for a named group of front-end assets, and chooses where
 * they come from by environment. Outside staging and production, Render reads the bundle config
 * JSON files next to the executing module and emits one tag per listed input file. In staging and
 * production it instead searches wwwroot/bundles for minified files whose names match the filter
 * and emits one tag per file found. Both paths join their tags with newlines into one HtmlString
 * and keep it in a static cache keyed only by the filter, which later calls read back until the
 * cache is cleared.
 */
using Microsoft.AspNetCore.Html;
using PelveTix.Base.Server.Code.Assemblys;
using PelveTix.Base.Server.Code.Files;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Base.Server.Code.Bundler
{
    public class BundlerService
    {
        public const string WebRootFolder = "wwwroot";
        public const string BundleRootFolder = "bundles";
        public const string BaseBundleFileName = "bundleconfig.json";
        public const string LayoutFilter = "layout";

        /// <summary>
        /// Shared by every instance of the service, so clearing it from one instance empties the
        /// markup for all of them; every read and write of it in this class happens inside
        /// CacheLock.
        /// </summary>
        public static Dictionary<string, HtmlString> CachedHtmlTags = new Dictionary<string, HtmlString>();
        private static readonly object CacheLock = new object();

        private IAssemblyService _assemblyService;
        private IEnvironmentHandler _environmentHandler;
        private IFileService _fileService;

        public BundlerService(IAssemblyService assemblyService, IEnvironmentHandler environmentHandler,
            IFileService fileService)
        {
            _assemblyService = assemblyService;
            _environmentHandler = environmentHandler;
            _fileService = fileService;
        }

        public void ClearCache()
        {
            lock (CacheLock)
            {
                CachedHtmlTags.Clear();
            }
        }

        public HtmlString Render(string filter)
        {
            #region Execution Check

            HtmlString retVal;

            // The environment is checked on every call, but both branches share one cache keyed by
            // the filter alone, so a filter's markup comes from whichever branch built it first.
            if (!IsStagingOrProduction())
            {
                string languageFilterDir = GetExecutingPath();
                retVal = UnpackBundleFilesUsingFilter(languageFilterDir, filter);
            }
            else
            {
                string searchFolder = GetExecutingBundlesPath();
                retVal = GetMinimizedFiles(searchFolder, filter);
            }

            #endregion

            return retVal;
        }

        public string GetExecutingPath()
        {
            return _assemblyService.GetExecutingModuleAssemblyDirectory();
        }
        
        public string GetExecutingBundlesPath()
        {
            var executingPath = GetExecutingPath();
            var searchFolder = _fileService
                .GetCombinedPaths(executingPath, WebRootFolder, BundleRootFolder);

            if(_fileService.DirectoryExists(searchFolder))
            {
                return searchFolder;
            }

            // Throwing here instead of returning a path means Render in staging or production, and
            // CheckStatus, propagate this exception when the bundles folder is missing.
            throw new Exception("Bundle Path does not exist! Path: " + searchFolder);
        }

        public bool IsStagingOrProduction()
        {
            return _environmentHandler.IsStagingOrProduction();
        }

        public HtmlString UnpackBundleFilesUsingFilter(string baseFolder, string filter)
        {
            HtmlString cachedHtmlStr = TryGetCachedHtml(filter);
            if(cachedHtmlStr != null)
            {
                return cachedHtmlStr;
            }

            IEnumerable<string> configFiles = _fileService.GetFilesFromPath(baseFolder, "bundleconfig.*.json");
            List<Bundle> bundles = new List<Bundle>();

            foreach (var file in configFiles)
            {
                List<Bundle> bundleListFromFile = GetBundleList(file).OrderBy(x => x.FileName).ToList();

                // If any config file yields an empty list, the whole call returns null and nothing
                // is cached, so the next call reads the files again.
                if (bundleListFromFile == null || !bundleListFromFile.Any())
                {
                    return null;
                }

                foreach (var bundle in bundleListFromFile)
                {
                    // The output name is lowercased but the filter is not, so a filter containing
                    // capital letters never matches. The test is a substring match, so "layout"
                    // also selects a name such as "css/layout-print.css".
                    if (bundle.OutputFileName.ToLower().Contains(filter))
                    {
                        bundles.Add(bundle);
                    }
                }
            }

            // Bundles from all config files are put into one order by output file name. The sort
            // is stable, so ties keep the order in which the config files were read.
            bundles = bundles.OrderBy(x => _fileService.GetFileNameFromPath(x.FileName)).ToList();

            List<string> outputString = new List<string>();

            foreach (var bundle in bundles)
            {
                outputString.AddRange(GetHtmlElements(bundle));
            }

            HtmlString retValHtml = GetElementsHtmlString(outputString);

            AddCachedHtml(filter, retValHtml);

            return retValHtml;
        }

        public HtmlString GetMinimizedFiles(string baseFolder, string filter)
        {
            HtmlString cachedHtmlStr = TryGetCachedHtml(filter);
            if (cachedHtmlStr != null)
            {
                return cachedHtmlStr;
            }

            IEnumerable<string> files = GetFilesFromPathUsingFilter(baseFolder, filter);
            OutputHtmlData outputHtmlData = GetOutputHtmlDataFromFiles(files);
            HtmlString retValHtml = GetElementsHtmlString(outputHtmlData.OutputHtmlStrings);

            AddCachedHtml(filter, retValHtml);

            return retValHtml;
        }

        public IEnumerable<string> GetFilesFromPathUsingFilter(string baseFolder, string filter)
        {
            // Reduces a path-like filter to a bare name and then to a wildcard pattern. For
            // "layout" the search pattern becomes "*layout*.min.*", applied to every subfolder of
            // baseFolder.
            string filePartName = GetFilePartNameFromFilter(filter);
            string searchPattern = GetSearchMinPatternFromFilePartName(filePartName);

            IEnumerable<string> files = _fileService
                .GetFilesFromPathIncludingAllSubDirectories(baseFolder, searchPattern);

            return files;
        }

        public string GetSearchMinPatternFromFilePartName(string filePartName)
        {

            if (!string.IsNullOrEmpty(filePartName))
            {
                // For "site" this gives "*site*.min.*", which matches both "site.min.js" and
                // "mysite-extra.min.css".
                return $"*{filePartName}*.min.*";
            }

            // A null or empty part name is returned unchanged, so the file search receives that
            // value as its pattern.
            return filePartName;
        }

        /// <summary>
        /// Strips the folders, the last extension and a trailing ".min" from the filter. Example:
        /// "js/site.min.js" becomes "js\site.min.js", then "site.min.js", then "site.min", then
        /// "site". "layout" passes through unchanged. A name whose only dot is its first character,
        /// such as ".env", keeps that dot, because the cut requires an index above 0.
        /// </summary>
        public string GetFilePartNameFromFilter(string filter)
        {
            if (!string.IsNullOrEmpty(filter))
            {
                if (filter.Contains("/"))
                {
                    // Forward slashes are turned into backslashes so that one split handles both
                    // separators.
                    filter = filter.Replace("/", @"\");
                }

                string[] separate = filter.Split(@"\");

                if (separate.Length != 0)
                {
                    filter = separate[separate.Length - 1];

                    var lastIndex = filter.LastIndexOf(".");

                    if (lastIndex > 0)
                    {
                        filter = filter.Substring(0, lastIndex);
                    }

                    if (filter.EndsWith(".min"))
                    {
                        filter = filter.Substring(0, filter.Length - 4);
                    }
                }
            }

            return filter;
        }

        /// <summary>
        /// Turns each found path into a site-rooted URL by splitting on "wwwroot" and "bundles"
        /// joined by the platform's separator. For example, "C:\app\wwwroot\bundles\css\site.min.css"
        /// gives "/bundles/css/site.min.css". A path that does not split into exactly two parts keeps an
        /// empty name and yields a link to "/".
        /// </summary>
        public OutputHtmlData GetOutputHtmlDataFromFiles(IEnumerable<string> files)
        {
            OutputHtmlData outputHtmlData = new OutputHtmlData();

            foreach (var file in files)
            {
                // Built with the platform separator, so it reads "wwwroot\bundles" on Windows and
                // "wwwroot/bundles" on Linux; the found paths must use that same separator for the
                // split to work.
                string splitSeparatorChars = $"{WebRootFolder}{Path.DirectorySeparatorChar}{BundleRootFolder}";
                var fileSplit = file.Split(splitSeparatorChars, StringSplitOptions.RemoveEmptyEntries);
                string fileName = string.Empty;

                if (fileSplit.Length == 2)
                {
                    string innerPath = fileSplit[fileSplit.Length - 1];
                    // innerPath keeps its leading separator, such as "\css\site.min.css", so
                    // adding "bundles" in front gives "bundles\css\site.min.css" before the
                    // slashes are normalised.
                    fileName = $"{BundleRootFolder}{innerPath}";
                    fileName = fileName.Replace(@"\", "/");

                    if (!fileName.StartsWith("/"))
                    {
                        fileName = $"/{fileName}";
                    }
                }

                string outputFileName = fileName;

                // ConfigFile holds the full path of the file that was found, not a bundle config
                // file.
                OutputHtmlDataInfo outputHtmlDataInfo = new OutputHtmlDataInfo()
                {
                    SplitSeparator = splitSeparatorChars,
                    FileName = outputFileName,
                    ConfigFile = file
                };

                // Only a ".js" ending produces a script tag; ".css" and every other ending,
                // including an empty name, produce a stylesheet link.
                if (outputFileName.EndsWith(".js"))
                {
                    outputHtmlDataInfo.HtmlString = GetHtmlFormatScript(outputFileName);
                }
                else
                {
                    outputHtmlDataInfo.HtmlString = GetHtmlFormatLink(outputFileName);
                }

                outputHtmlData.OutputHtmlDataInfos.Add(outputHtmlDataInfo);
            }

            return outputHtmlData;
        }

        public string GetHtmlFormatLink(string href)
        {
            href = FixStartCharacterIfInvalid(href);
            // The href is inserted as is between single quotes, with no encoding.
            return $"<link href='{href}' rel='stylesheet' asp-append-version='true' />";
        }

        public string GetHtmlFormatScript(string src)
        {
            src = FixStartCharacterIfInvalid(src);
            return $"<script src='{src}' type='text/javascript' asp-append-version='true'></script>";
        }

        private string FixStartCharacterIfInvalid(string src)
        {
            if (!src.ToLower().StartsWith("http") 
                && !src.ToLower().StartsWith("ftp")
                && !src.StartsWith("/"))
            {
                src = $"/{src}";
            }

            return src;
        }

        public HtmlString TryGetCachedHtml(string filterKey)
        {
            bool valueFound;
            HtmlString outputHtml;
            lock (CacheLock)
            {
                // Only the dictionary read is held under the lock; a missing key gives null, which
                // the callers take as a signal to build the markup and cache it.
                valueFound = CachedHtmlTags.TryGetValue(filterKey, out outputHtml);
            }

            if(!valueFound)
            {
                return null;
            }

            return outputHtml;
        }

        public void AddCachedHtml(string filterKey, HtmlString html)
        {
            lock (CacheLock)
            { 
                // The indexer overwrites any existing entry, so if two callers build the same
                // filter at once, both succeed and the later markup stays.
                CachedHtmlTags[filterKey] = html;
            }
        }

        /// <summary>
        /// Has the same effect as ClearCache.
        /// </summary>
        public void ClearCachedHtml()
        {
            lock (CacheLock)
            {
                CachedHtmlTags.Clear();
            }
        }

        private HtmlString GetElementsHtmlString(List<string> outputString)
        {
            // An empty list gives an empty HtmlString, which is not null and is therefore cached
            // like any other result.
            return new HtmlString(string.Join("\n", outputString));
        }

        private List<string> GetHtmlElements(Bundle bundle)
        {
            string virtualFolderName = $"{WebRootFolder}/";
            // Removes the first eight characters, the length of "wwwroot/", from each input path
            // without checking that they are that prefix. For example, "wwwroot/css/site.css"
            // becomes "css/site.css" and later "/css/site.css".
            var inputFiles = bundle.InputFiles.Select(file => file.Substring(virtualFolderName.Length));
            // The bundle's output name decides the tag kind for every one of its input files.
            if (!bundle.OutputFileName.EndsWith(".js"))
            {
                return inputFiles.Select(GetHtmlFormatLink).ToList();
            }

            return inputFiles.Select(GetHtmlFormatScript).ToList();
        }

        /// <summary>
        /// Returns null when the file is missing; an existing file is parsed by
        /// GetBundleListFromFile.
        /// </summary>
        public List<Bundle> GetBundleList(string configFile)
        {
            bool fileExists = _fileService.FileExists(configFile);
            if (!fileExists)
            {
                return null;
            }

            return GetBundleListFromFile(configFile);
        }

        /// <summary>
        /// Records problems as messages in Errors instead of throwing, except that a missing
        /// bundles folder raises the exception from GetExecutingBundlesPath.
        /// </summary>
        public BundleCheckStatus CheckStatus()
        {
            BundleCheckStatus retVal = new BundleCheckStatus();

            retVal.IsStagingOrProduction = IsStagingOrProduction();

            string executingPath = GetExecutingPath();
            var filename = _fileService.GetCombinedPaths(executingPath, BaseBundleFileName);
            if (!_fileService.FileExists(filename))
            {
                retVal.Errors.Add("Bundle base config file does not exist: " + filename);
            }

            List<Bundle> bundles = GetBundleListFromFile(filename);

            if (!bundles.Any())
            {
                retVal.Errors.Add("Bundle base config file contains no rows: " + filename);
            }

            string searchFolder = GetExecutingBundlesPath();
            List<string> files = GetFilesFromPathUsingFilter(searchFolder, LayoutFilter).ToList();

            if (!files.Any())
            {
                retVal.Errors.Add("Bundle contains no minimized bundles files for filter: " 
                    + LayoutFilter + ", Path: "
                    + searchFolder);
            }
            else
            {
                OutputHtmlData outputHtmlData = GetOutputHtmlDataFromFiles(files);
                retVal.BundleLayoutOutFileMessage = string.Empty;
                string newLine = Environment.NewLine;
                // Entries are numbered from 1, in the order the file search returned them.
                int fileNumber = 1;
                foreach (OutputHtmlDataInfo outputInfo in outputHtmlData.OutputHtmlDataInfos)
                {
                    retVal.BundleLayoutOutFileMessage += $"*** OutPutFile #{fileNumber} ***{newLine}";
                    retVal.BundleLayoutOutFileMessage += "FileName: " + outputInfo.FileName + newLine;
                    retVal.BundleLayoutOutFileMessage += "SplitSeparator: " + outputInfo.SplitSeparator + newLine;
                    retVal.BundleLayoutOutFileMessage += "ConfigFile: " + outputInfo.ConfigFile + newLine;
                    retVal.BundleLayoutOutFileMessage += "HtmlString: " + outputInfo.HtmlString + newLine;
                    fileNumber++;
                }

                // When the data is not valid, the full per-file report is copied into the error,
                // so the paths involved appear in Errors.
                if (!outputHtmlData.IsValid)
                {
                    string errorMsg = "Bundle output Html Data for layout failed! See data below:" + newLine;
                    errorMsg += retVal.BundleLayoutOutFileMessage;
                    retVal.Errors.Add(errorMsg);
                }
            }

            return retVal;
        }

        private List<Bundle> GetBundleListFromFile(string configFile)
        {
            string jsonFromFile = _fileService.ReadLinesFromFile(configFile);
            List<Bundle> retVal = new List<Bundle>();
            var converter = AuthContractJsonConverterFactory.Create();
            var output = converter.DeserializeObject<IEnumerable<Bundle>>(jsonFromFile);

            retVal = output.ToList();

            // Each bundle is rebuilt with FileName taken from OutputFileName through
            // GetFileNameFromPath, so any FileName value in the JSON is discarded.
            return retVal.Select(b => new Bundle()
            {
                FileName = _fileService.GetFileNameFromPath(b.OutputFileName),
                InputFiles = b.InputFiles,
                OutputFileName = b.OutputFileName
            }).ToList();
        }
    }
}
