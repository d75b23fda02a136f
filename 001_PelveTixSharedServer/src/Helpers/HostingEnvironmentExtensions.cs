/*
 * Exposes environment and settings-file information as extension methods on IWebHostEnvironment,
 * so callers can read it from the hosting environment they already hold. Each method forwards
 * directly to the matching static SettingsHelper call. None of them reads the environment instance
 * it extends, so the result does not depend on which instance the call is made on.
 */
using Microsoft.AspNetCore.Hosting;
using System;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.Helpers
{
    /// <summary>
    /// HostingEnvironmentExtensions
    /// </summary>
    public static class HostingEnvironmentExtensions
    {
        #region Public Methods

        /// <summary>
        /// GetModuleName
        /// </summary>
        public static String GetModuleName(this IWebHostEnvironment hostingEnvironment)
        {
            // The argument only selects the extension target; the module name itself comes from
            // SettingsHelper.
            return SettingsHelper.GetModuleName();
        }

        /// <summary>
        /// GetMode
        /// </summary>
        public static EnvironmentMode GetMode(this IWebHostEnvironment hostingEnvironment)
        {
            // Returns the EnvironmentMode given by SettingsHelper, not one derived from the
            // hosting environment's own name.
            return SettingsHelper.GetEnvironmentMode();
        }

        /// <summary>
        /// GetEnvironmentName
        /// </summary>
        public static String GetEnvironmentName(this IWebHostEnvironment hostingEnvironment)
        {
            return SettingsHelper.GetEnvironmentName();
        }

        /// <summary>
        /// IsOverrideEnvironmentEnabled
        /// </summary>
        public static Boolean IsOverrideEnvironmentEnabled(this IWebHostEnvironment hostingEnvironment)
        {
            // The name differs from the method it calls: the result of
            // SettingsHelper.GetEnvironmentIsOverwritten is passed through unchanged.
            return SettingsHelper.GetEnvironmentIsOverwritten();
        }

        /// <summary>
        /// GetRootAppSettingsFileNamePath
        /// </summary>
        public static String GetRootAppSettingsFileNamePath(this IWebHostEnvironment hostingEnvironment)
        {
            // This getter and the path getters below return SettingsHelper's value unchanged; no
            // path is joined, checked or cached here.
            return SettingsHelper.GetRootAppSettingsFileNamePath();
        }

        /// <summary>
        /// GetModuleAppSettingsFileNamePath
        /// </summary>
        public static String GetModuleAppSettingsFileNamePath(this IWebHostEnvironment hostingEnvironment)
        {
            return SettingsHelper.GetModuleAppSettingsFileNamePath();
        }

        /// <summary>
        /// GetEnvironmentModeAppSettingsFileNamePath
        /// </summary>
        public static String GetEnvironmentModeAppSettingsFileNamePath(this IWebHostEnvironment hostingEnvironment)
        {
            return SettingsHelper.GetEnvironmentModeAppSettingsFileNamePath();
        }

        /// <summary>
        /// GetEnvironmentNameAppSettingsFileNamePath
        /// </summary>
        public static String GetEnvironmentNameAppSettingsFileNamePath(this IWebHostEnvironment hostingEnvironment)
        {
            return SettingsHelper.GetEnvironmentNameAppSettingsFileNamePath();
        }

        /// <summary>
        /// GetCodeRepoInfoAppSettingsFileNamePath
        /// </summary>
        public static String GetCodeRepoInfoAppSettingsFileNamePath(this IWebHostEnvironment hostingEnvironment)
        {
            return SettingsHelper.GetCodeRepoInfoAppSettingsFileNamePath();
        }

        /// <summary>
        /// GetSecretAppSettingsFileNamePath
        /// </summary>
        public static String GetSecretAppSettingsFileNamePath(this IWebHostEnvironment hostingEnvironment)
        {
            // Like the others, it only passes on the path SettingsHelper returns and never reads
            // the file.
            return SettingsHelper.GetSecretAppSettingsFileNamePath();
        }

        #endregion
    }
}
