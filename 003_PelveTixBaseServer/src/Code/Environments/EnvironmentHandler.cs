/*
 * Wraps the web host environment to expose its paths and environment mode, and to collect the
 * appSettings files that apply to this run. Every member reads the injected environment on each
 * call, so nothing is cached. GetAppSettingsPaths maps each settings file name to its path,
 * skipping any file whose path comes back null or empty.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Code.Environments
{
    public class EnvironmentHandler : IEnvironmentHandler
    {
        /// <summary>
        /// Set once in the constructor; every property and method below depends on it.
        /// </summary>
        private IWebHostEnvironment _hostingEnvironment;

        public EnvironmentHandler(IWebHostEnvironment hostingEnvironment)
        {
            _hostingEnvironment = hostingEnvironment;
        }

        public string BundlePath
        {
            get
            {
                // Gives the "bundles" folder under the web root, joined with a backslash
                // separator.
                return WebRootPath + "\\bundles";
            }
        }

        public EnvironmentMode EnvironmentMode
        {
            get
            {
                // Worked out from the host environment on each read rather than stored.
                return _hostingEnvironment.GetMode();
            }
        }

        public string WebRootPath { get { return _hostingEnvironment.WebRootPath; } }
        public string EnvironmentName { get { return _hostingEnvironment.EnvironmentName; } }
        public string ContentRootPath { get { return _hostingEnvironment.ContentRootPath; } }
        /// <summary>
        /// True only for Staging or Production; Development or any other mode gives false.
        /// </summary>
        public bool IsStagingOrProduction()
        {
            if (EnvironmentMode == EnvironmentMode.Staging ||
                EnvironmentMode == EnvironmentMode.Production)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool IsOverrideEnvironmentEnabled()
        {
            return _hostingEnvironment.IsOverrideEnvironmentEnabled();
        }
        /// <summary>
        /// Keys are file names and values are their paths, added in this sequence: root, module,
        /// mode, environment name, code repo info, secret.
        /// </summary>
        public Dictionary<string, string> GetAppSettingsPaths()
        {
            Dictionary<string, string> paths = new Dictionary<string, string>();


            string path;

            path = _hostingEnvironment.GetRootAppSettingsFileNamePath();
            if (!string.IsNullOrEmpty(path))
            {
                // Dictionary.Add throws on a repeated key, so every file name added with Add must
                // differ from the others.
                paths.Add("appSettings.json", path);
            }

                path = _hostingEnvironment.GetModuleAppSettingsFileNamePath();
                if (!string.IsNullOrEmpty(path))
                {
                    string moduleName = _hostingEnvironment.GetModuleName();
                    // The key takes the module's name, for example appSettings.Orders.json for a
                    // module named Orders.
                    paths.Add($"appSettings.{moduleName}.json", path);
                }


            {
                    path = _hostingEnvironment.GetEnvironmentModeAppSettingsFileNamePath();
                    if (!string.IsNullOrEmpty(path))
                    {
                        EnvironmentMode mode = _hostingEnvironment.GetMode();
                        // The mode enum's name forms the key, for example
                        // appSettings.Staging.json.
                        paths.Add($"appSettings.{mode}.json", path);
                    }

                    path = _hostingEnvironment.GetEnvironmentNameAppSettingsFileNamePath();
                    if (!string.IsNullOrEmpty(path))
                    {
                        string environmentName = _hostingEnvironment.EnvironmentName;
                        // An environment named like its mode (Development) names the mode's file again.
                        paths.TryAdd($"appSettings.{environmentName}.json", path);
                    }
            }

            path = _hostingEnvironment.GetCodeRepoInfoAppSettingsFileNamePath();
            if (!string.IsNullOrEmpty(path))
            {
                paths.Add($"appSettings.coderepoinfo.json", path);
            }

            path = _hostingEnvironment.GetSecretAppSettingsFileNamePath();
            if (!string.IsNullOrEmpty(path))
            {
                paths.Add("appSettings.secret.json", path);
            }

            return paths;
        }

        public string ServerAssemblyPath
        {
            get
            {
                // Gives the folder that holds the assembly containing this class.
                Assembly assembly = typeof(EnvironmentHandler).Assembly;
                string serverAssemblyFullName = assembly.Location;
                string? serverBinaryPath = Path.GetDirectoryName(serverAssemblyFullName);
                return serverBinaryPath;
            }
        }

    }
}
