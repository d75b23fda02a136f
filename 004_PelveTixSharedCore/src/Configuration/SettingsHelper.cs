/*
 * Locates the JSON settings files a process should load and builds configuration from them. Init
 * must run first. It requires appsettings.json in the root directory and throws without it. It
 * then probes that directory for module, environment-mode, environment-name and coderepoinfo
 * files, searches the root and up to two parent levels for a secret file, and looks for the
 * user-secrets file named by the project's UserSecretsId. Found paths are kept in static fields,
 * and AddJsonFiles adds them in a fixed order, so later files override earlier keys.
 * GetConfigurationSection and GetDefaultConnectionString keep what they read from a freshly built
 * root, and Clear resets the cache and the module and environment state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Configuration;

namespace PelveTix.Shared.Core.Configuration
{
    public class SettingsHelper
    {
        public const string FileNamePrefix = "appsettings";
        public const string FileExtension = "json";
        /// <summary>
        /// Section whose children CheckOverwrittenEnvironments scans for an EnvironmentSettings
        /// entry.
        /// </summary>
        public const string AppSettingsKey = "AppSettings";

        /// <summary>
        /// Connection string name read by GetDefaultConnectionString.
        /// </summary>
        public const string DefaultConnectionDatabaseName = "DefaultConnection";

        public const string ExternalDataProtectionAndTicketDatabaseName = "ExternalDataProtectionAndTicketConnection";

        /// <summary>
        /// Set by Init only when the module's settings file is found. Otherwise it keeps its
        /// earlier value, which is null after Clear.
        /// </summary>
        private static string _moduleName;

        /// <summary>
        /// Written by Init when a mode file is found, and by CheckOverwrittenEnvironments when a
        /// scanned file enables an override. Whichever write happens last in Init wins.
        /// </summary>
        private static EnvironmentMode _environmentMode = EnvironmentMode.None;

        private static string _environmentName;

        /// <summary>
        /// Becomes true once any scanned file enables EnvironmentSettings. Only Clear sets it back
        /// to false.
        /// </summary>
        private static bool _environmentIsOverwritten = false;

        /// <summary>
        /// Full paths of the files Init found, one per layer. A null or empty path makes
        /// AddJsonFiles skip that layer.
        /// </summary>
        private static string _rootAppSettingsFileNameSuccessPath;
        private static string _moduleAppSettingsFileNameSuccessPath;
        private static string _environmentModeAppSettingsFileNamePath;
        private static string _environmentNameAppSettingsFileNamePath;
        private static string _codeRepoInfoAppSettingsFileNamePath;
        private static string _secretAppSettingsFileNamePath;
        private static string _userSecretAppSettingsFileNamePath;
        /// <summary>
        /// Sections cached by key. TryGetCachedSection reads the dictionary without the lock, while
        /// adds and Clear take CacheLock.
        /// </summary>
        public static Dictionary<string, IConfigurationSection> CachedSections = new();

        private static readonly object CacheLock = new();
        /// <summary>
        /// Cached once non-null. Clear leaves it alone, and a null result is looked up again on the
        /// next call.
        /// </summary>
        private static string _defaultConnectionString;
        /// <summary>
        /// On a miss, a whole new root is built from the stored paths. GetSection never returns
        /// null, so a missing key caches an empty section too. A cached section keeps its values
        /// until Clear, even if the files change.
        /// </summary>
        public static IConfigurationSection GetConfigurationSection(string key)
        {
            var section = TryGetCachedSection(key);
            if (section != null)
            {
                return section;
            }

            section = GetConfigurationRoot().GetSection(key);

            // A key that is already present is replaced, so concurrent misses for one key
            // do not throw.
            AddCachedSection(key, section);

            return section;
        }
        public static string GetDefaultConnectionString()
        {
            // The null check sits outside the lock, so concurrent first callers may each build a
            // root. The last assignment stands.
            if (_defaultConnectionString == null)
            {
                lock (CacheLock)
                {
                    _defaultConnectionString = GetConfigurationRoot()?.GetConnectionString(DefaultConnectionDatabaseName);
                }
            }

            return _defaultConnectionString;
        }

        /// <summary>
        /// Builds a new root on every call from the paths Init stored, without reload-on-change.
        /// Before Init no path is set, so the root is empty.
        /// </summary>
        public static IConfigurationRoot GetConfigurationRoot()
        {
            var builder = new ConfigurationBuilder();
            AddJsonFiles(builder, reloadOnChange: false);

            var config = builder.Build();
            return config;
        }

        /// <summary>
        /// Returns null on a miss, which sends GetConfigurationSection to the files.
        /// </summary>
        public static IConfigurationSection TryGetCachedSection(string key)
        {
            if (CachedSections.TryGetValue(key, out var section))
            {
                return section;
            }
            return null;
        }
        public static void AddCachedSection(string key, IConfigurationSection section)
        {
            lock (CacheLock)
            {
                CachedSections[key] = section;
            }
        }
        /// <summary>
        /// The file paths and the default connection string keep their values, so roots built after
        /// Clear still load the earlier files.
        /// </summary>
        public static void Clear()
        {
            _moduleName = null;
            _environmentMode = EnvironmentMode.None;
            _environmentName = null;
            _environmentIsOverwritten = false;

            lock (CacheLock)
            {
                CachedSections.Clear();
            }
        }

        public static string GetModuleName()
        {
            return _moduleName;
        }

        public static EnvironmentMode GetEnvironmentMode()
        {
            return _environmentMode;
        }

        public static string GetEnvironmentName()
        {
            return _environmentName;
        }

        public static bool GetEnvironmentIsOverwritten()
        {
            return _environmentIsOverwritten;
        }

        public static string GetRootAppSettingsFileNamePath()
        {
            return _rootAppSettingsFileNameSuccessPath;
        }

        public static string GetModuleAppSettingsFileNamePath()
        {
            return _moduleAppSettingsFileNameSuccessPath;
        }

        public static string GetEnvironmentModeAppSettingsFileNamePath()
        {
            return _environmentModeAppSettingsFileNamePath;
        }

        public static string GetEnvironmentNameAppSettingsFileNamePath()
        {
            return _environmentNameAppSettingsFileNamePath;
        }

        public static string GetCodeRepoInfoAppSettingsFileNamePath()
        {
            return _codeRepoInfoAppSettingsFileNamePath;
        }

        public static string GetSecretAppSettingsFileNamePath()
        {
            return _secretAppSettingsFileNamePath;
        }

        public static string GetUserSecretAppSettingsFileNamePath()
        {
            return _userSecretAppSettingsFileNamePath;
        }

        /// <summary>
        /// Each layer takes the first directory in its list that holds the file. Only the root file
        /// is required, and the file-based layers have their paths stored in the order AddJsonFiles
        /// later loads them.
        /// </summary>
        public static void Init(string moduleName, string environmentName, string rootDirectory)
        {
            // Holds only rootDirectory, so each of the next five loops checks a single path.
            var directoryList = new List<string> { };
            directoryList.Add(rootDirectory);

            var rootAppSettingsFileName = GetRootAppSettingsFileName();
            for(var i = 0; i < directoryList.Count; ++i)
            {
                var directory = directoryList[i];
                var filePath = GetFullFilePath(directory, rootAppSettingsFileName);

                if (FileExists(filePath))
                {
                    // Root, module, mode and name files are scanned for an EnvironmentSettings
                    // override before their path is stored. The coderepoinfo and secret files are
                    // not.
                    CheckOverwrittenEnvironments(filePath);
                    _rootAppSettingsFileNameSuccessPath = filePath;
                    break;
                }
            }
            // Found nothing, throw Exception
            if (string.IsNullOrEmpty(_rootAppSettingsFileNameSuccessPath))
            {
                throw new Exception("AppSettingFile" + rootAppSettingsFileName + " is missing!");
            }

            // The module file is optional. When it is absent, the module name stays as it was.
            if (!string.IsNullOrEmpty(moduleName))
            {
                var moduleAppSettingsFileName = GetAppSettingsFileName(moduleName);
                for (var i = 0; i < directoryList.Count; ++i)
                {
                    var directory = directoryList[i];
                    var filePath = GetFullFilePath(directory, moduleAppSettingsFileName);

                    if (FileExists(filePath))
                    {
                        CheckOverwrittenEnvironments(filePath);
                        _moduleAppSettingsFileNameSuccessPath = filePath;
                        _moduleName = moduleName;
                        break;
                    }
                }
            }

            // For example, "Staging-EU" maps to Staging, so appsettings.Staging.json is probed
            // here and appsettings.Staging-EU.json in the next block. Both load, the name file
            // after the mode file.
            var environment = GetEnvironmentModeByName(environmentName);
            if (environment != EnvironmentMode.None)
            {
                var environmentModeAppSettingsFileName = GetAppSettingsFileName(environment.ToString());
                for (var i = 0; i < directoryList.Count; ++i)
                {
                    var directory = directoryList[i];
                    var filePath = GetFullFilePath(directory, environmentModeAppSettingsFileName);

                    if (FileExists(filePath))
                    {
                        CheckOverwrittenEnvironments(filePath);
                        _environmentModeAppSettingsFileNamePath = filePath;
                        // Assigned after this file was scanned, so a found mode file replaces any
                        // override set by earlier files or by itself.
                        _environmentMode = environment;
                        break;
                    }
                }
            }

            // Runs even when the name maps to no mode. For example, "qa" probes
            // appsettings.qa.json.
            if (!string.IsNullOrEmpty(environmentName))
            {
                var environmentNameAppSettingsFileName = GetAppSettingsFileName(environmentName);
                for (var i = 0; i < directoryList.Count; ++i)
                {
                    var directory = directoryList[i];
                    var filePath = GetFullFilePath(directory, environmentNameAppSettingsFileName);

                    if (FileExists(filePath))
                    {
                        CheckOverwrittenEnvironments(filePath);
                        _environmentNameAppSettingsFileNamePath = filePath;
                        _environmentName = environmentName;
                        break;
                    }
                }
            }

            //CodeRepoInfoAppSettingsFileName
            var codeRepoInfoAppSettingsFileName = GetAppSettingsFileName("coderepoinfo");
            for (var i = 0; i < directoryList.Count; ++i)
            {
                var directory = directoryList[i];
                var filePath = GetFullFilePath(directory, codeRepoInfoAppSettingsFileName);

                if (FileExists(filePath))
                {
                    _codeRepoInfoAppSettingsFileNamePath = filePath;
                    break;
                }
            }

            //SecretAppSettingsFileName
            var secretAppSettingsFileName = GetAppSettingsFileName("secret");
            // The root, then one and two levels up, each followed by its configs subfolder when
            // that exists. The first match wins, so the nearest file is used.
            var secretConfigFileDirectoryList = GetDirectoryList(rootDirectory);
            for (var i = 0; i < secretConfigFileDirectoryList.Count(); ++i)
            {
                var directory = secretConfigFileDirectoryList.ElementAt(i);
                var filePath = GetFullFilePath(directory, secretAppSettingsFileName);

                if (FileExists(filePath))
                {
                    _secretAppSettingsFileNamePath = filePath;
                    break;
                }
            }

            // UserSecretAppSettingsFileName
            var userSecretFilePathList = GetUserSecretFilePathList();
            for (int i = 0; i < userSecretFilePathList.Count(); ++i)
            {
                var filePath = userSecretFilePathList.ElementAt(i);
                if (FileExists(filePath))
                {
                    _userSecretAppSettingsFileNamePath = filePath;
                    break;
                }
            }
        }

        /// <summary>
        /// Walks up from the app base directory to the first folder holding a .csproj and reads its
        /// UserSecretsId. Failing that, it reads the id from the nearest Directory.Build.props at
        /// or above that folder. It returns the two user-secrets locations for that id. Any
        /// exception is swallowed and leaves the list empty.
        /// </summary>
        public static IEnumerable<string> GetUserSecretFilePathList()
        {
            var userSecretFilePathList = new List<string>();

            try
            {
                string projectSecretsId = null;
                var currentDirectory = new DirectoryInfo(AppContext.BaseDirectory);
                FileInfo csprojFile = null;

                // Look for .csproj
                while (currentDirectory != null)
                {
                    // If a folder holds several project files, the first one GetFiles returns is
                    // used.
                    csprojFile = currentDirectory.GetFiles("*.csproj").FirstOrDefault();

                    if (csprojFile != null)
                    {
                        break;
                    }

                    currentDirectory = currentDirectory.Parent;
                }

                // A null directory means the walk passed the filesystem root without finding a
                // project file.
                if (currentDirectory == null)
                {
                    return userSecretFilePathList;
                }

                if (csprojFile != null)
                {
                    // Descendants finds a UserSecretsId element at any depth. Only the first one
                    // found is used.
                    projectSecretsId = XDocument.Load(csprojFile.FullName).Descendants("UserSecretsId").FirstOrDefault()?.Value;
                }

                // If not found, try to find Directory.Build.props
                if (string.IsNullOrWhiteSpace(projectSecretsId))
                {
                    var directoryBuildPropsPath = FindDirectoryBuildProps(currentDirectory.FullName);

                    if (directoryBuildPropsPath != null)
                    {
                        projectSecretsId = XDocument.Load(directoryBuildPropsPath).Descendants("UserSecretsId").FirstOrDefault()?.Value;
                    }
                }

                if (string.IsNullOrWhiteSpace(projectSecretsId))
                {
                    return userSecretFilePathList;
                }

                // On Windows this is the usual user-secrets store. The second path below is its
                // home-folder form used on Linux and macOS.
                var userSecretPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Microsoft", "UserSecrets", projectSecretsId, "secrets.json");

                var userSecretPathHome = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    ".microsoft", "usersecrets", projectSecretsId, "secrets.json");

                userSecretFilePathList.Add(userSecretPath);
                userSecretFilePathList.Add(userSecretPathHome);
            }
            catch
            {
                // ignored
            }

            return userSecretFilePathList;
        }

        /// <summary>
        /// Returns the full path of the nearest Directory.Build.props from startDir upward, or
        /// null.
        /// </summary>
        private static string FindDirectoryBuildProps(string startDir)
        {
            var dir = new DirectoryInfo(startDir);

            while (dir != null)
            {
                var candidate = dir.GetFiles("Directory.Build.props").FirstOrDefault();
                if (candidate != null)
                    return candidate.FullName;

                dir = dir.Parent;
            }
            return null;
        }

        public static string GetFullFilePath(string directory, string fileName)
        {
            return Path.Combine(directory, fileName);
        }

        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Returns the parent's full path. It returns null at a filesystem root, and also when the
        /// path is rejected, since the exception is caught and dropped.
        /// </summary>
        public static string OneLevelUpPath(string directory)
        {
            try
            {
                var path = Directory.GetParent(directory);
                if (path != null)
                {
                    return path.FullName;
                }
            }
            catch(Exception exception)
            {
                var exceptionMessage = exception.Message;
            }
            return null;
        }

        public static bool DirectoryExists(string directory)
        {
            return Directory.Exists(directory);
        }

        /// <summary>
        /// For example, /app/svc/bin gives /app/svc/bin, /app/svc, /app/svc/configs, /app and
        /// /app/configs. Each configs folder is included only if it exists.
        /// </summary>
        private static IEnumerable<string> GetDirectoryList(string rootDirectory)
        {
            var configsDirectory = Path.DirectorySeparatorChar + "configs";

            var directoryList = new List<string> { };

            directoryList.Add(rootDirectory);

            // 1. dir above
            var firstDirAbove = OneLevelUpPath(rootDirectory);
            if (!string.IsNullOrEmpty(firstDirAbove))
            {
                directoryList.Add(firstDirAbove);

                var firstDirAboveConfigs = firstDirAbove + configsDirectory;
                if (DirectoryExists(firstDirAboveConfigs))
                {
                    directoryList.Add(firstDirAboveConfigs);
                }

                // 2. dir above
                // Example: for AuthenticationService
                var secondDirAbove = OneLevelUpPath(firstDirAbove);
                if (!string.IsNullOrEmpty(secondDirAbove))
                {
                    directoryList.Add(secondDirAbove);

                    var secondDirAboveConfigs = secondDirAbove + configsDirectory;
                    if (DirectoryExists(secondDirAboveConfigs))
                    {
                        directoryList.Add(secondDirAboveConfigs);
                    }
                }
            }
            return directoryList;
        }

        /// <summary>
        /// For example, "Development" gives appsettings.Development.json.
        /// </summary>
        public static string GetAppSettingsFileName(string filePart)
        {
            return $"{FileNamePrefix}.{filePart}.{FileExtension}";
        }

        public static string GetRootAppSettingsFileName()
        {
            return "appsettings.json";
        }

        /// <summary>
        /// Adds the layers in the order root, module, mode, name, coderepoinfo, secret and user
        /// secret, so later files override matching keys. Each file is non-optional, so a file
        /// deleted after Init makes Build throw.
        /// </summary>
        public static void AddJsonFiles(IConfigurationBuilder config, bool reloadOnChange = true)
        {
            if (!string.IsNullOrEmpty(_rootAppSettingsFileNameSuccessPath))
            {
                config.AddJsonFile(_rootAppSettingsFileNameSuccessPath, optional: false, reloadOnChange: reloadOnChange);
            }
            
            if (!string.IsNullOrEmpty(_moduleAppSettingsFileNameSuccessPath))
            { 
                config.AddJsonFile(_moduleAppSettingsFileNameSuccessPath, optional: false, reloadOnChange: reloadOnChange);
            }

            if (!string.IsNullOrEmpty(_environmentModeAppSettingsFileNamePath))
            {
                config.AddJsonFile(_environmentModeAppSettingsFileNamePath, optional: false, reloadOnChange: reloadOnChange);
            }

            if (!string.IsNullOrEmpty(_environmentNameAppSettingsFileNamePath))
            {
                config.AddJsonFile(_environmentNameAppSettingsFileNamePath, optional: false, reloadOnChange: reloadOnChange);
            }

            if (!string.IsNullOrEmpty(_codeRepoInfoAppSettingsFileNamePath))
            {
                config.AddJsonFile(_codeRepoInfoAppSettingsFileNamePath, optional: false, reloadOnChange: reloadOnChange);
            }

            if (!string.IsNullOrEmpty(_secretAppSettingsFileNamePath))
            {
                config.AddJsonFile(_secretAppSettingsFileNamePath, optional: false, reloadOnChange: reloadOnChange);
            }

            if (!string.IsNullOrEmpty(_userSecretAppSettingsFileNamePath))
            {
                config.AddJsonFile(_userSecretAppSettingsFileNamePath, optional: false, reloadOnChange: reloadOnChange);
            }
        }

        /// <summary>
        /// Substrings are tested in a fixed order and the first match wins. For example,
        /// "preprod-dev" gives Production because "prod" is tested before "dev".
        /// </summary>
        public static EnvironmentMode GetEnvironmentModeByName(string environmentName)
        {
            if(environmentName == null)
            {
                return EnvironmentMode.None;
            }
            environmentName = environmentName.ToLower();

            if (environmentName.Contains("prod"))
            {
                return EnvironmentMode.Production;
            }

            if (environmentName.Contains("stage") || environmentName.Contains("staging"))
            {
                return EnvironmentMode.Staging;
            }

            if (environmentName.Contains("dev"))
            {
                return EnvironmentMode.Development;
            }
            
            if (environmentName.Contains("demo"))
            {
                return EnvironmentMode.Demo;
            }

            return EnvironmentMode.None;
        }

        /// <summary>
        /// Loads the file on its own. If its AppSettings section has an enabled EnvironmentSettings
        /// child, that child's mode becomes the current mode and the override flag is set. A
        /// disabled or absent entry changes nothing.
        /// </summary>
        private static void CheckOverwrittenEnvironments(string fileNameWithPath)
        {
            var configurationBuilder = new ConfigurationBuilder();
            configurationBuilder.AddJsonFile(fileNameWithPath, optional: false, reloadOnChange: true);
            var environmentSection = configurationBuilder.Build()
                .GetSection(AppSettingsKey)
                .GetChildren();

            if (environmentSection != null)
            {
                foreach (var item in environmentSection)
                {
                    // Compared with ==, so the key must match the type name's casing exactly.
                    var environmentSettingsKey = typeof(EnvironmentSettings).Name;
                    if (item.Key == environmentSettingsKey)
                    {
                        var environment = item.Get<EnvironmentSettings>();
                        if (environment != null)
                        {
                            if (environment.Enabled)
                            {
                                _environmentIsOverwritten = true;
                                _environmentMode = environment.EnvironmentMode;
                            }
                        }
                    }
                }
            }
        }
    }
}
