/*
 * Reports the current environment mode and name, whether it is staging or production, and an
 * override flag. It also gives the bundle, web root, content root and server assembly paths, plus
 * the app settings files keyed by name.
 */
using System.Collections.Generic;
namespace PelveTix.Shared.Core.Configuration
{
    public interface IEnvironmentHandler
    {
        EnvironmentMode EnvironmentMode { get; }
        bool IsStagingOrProduction();
        string BundlePath { get; }
        string WebRootPath { get; }
        string EnvironmentName { get; }
        string ContentRootPath { get; }
        bool IsOverrideEnvironmentEnabled();
        Dictionary<string, string> GetAppSettingsPaths();
        string ServerAssemblyPath { get; }
    }
}
