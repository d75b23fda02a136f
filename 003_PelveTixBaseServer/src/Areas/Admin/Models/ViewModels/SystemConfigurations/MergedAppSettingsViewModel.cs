/*
 * Shows the environment mode and name, the settings file paths, the key-value settings and a
 * connection string.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.SystemConfigurations;

public class MergedAppSettingsViewModel
{
    /// <summary>
    /// The collections start empty and ShowSecret starts false; the strings stay null until they
    /// are set.
    /// </summary>
    public MergedAppSettingsViewModel()
    {
        AppSettingsPaths = new List<MergedAppSettingsFile>();
        ShowSecret = false;
        AppSettingsStrings = new Dictionary<string, string>();
    }
    public EnvironmentMode EnvironmentMode { get; set; }
    public bool IsOverrideEnvironmentEnabled { get; set; }
    public string EnvironmentName { get; set; }
    public List<MergedAppSettingsFile> AppSettingsPaths { get; set; }
    public bool ShowSecret { get; set; }

    public Dictionary<string, string> AppSettingsStrings { get; set; }

    public string DefaultConnectionString { get; set; }
}

/// <summary>
/// One settings file, with its name and path.
/// </summary>
public class MergedAppSettingsFile
{
    public string FileName { get; set; }
    public string Path { get; set; }
}
