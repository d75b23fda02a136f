using Microsoft.Extensions.Configuration;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Global app settings helper
/// </summary>
public class AppSettingsHelper
{
    /// <summary>
    /// Cached for the process after the first read. Access is not synchronized, so concurrent first
    /// calls may each load.
    /// </summary>
    private static AppSettings _appSettings;

    /// <summary>
    /// Get app settings, this only works for system config app settings (not tenant base app settings)
    /// </summary>
    /// <returns></returns>
    public static AppSettings GetAppSettings()
    {
        // If the AppSettings section is missing, Get returns null and every call reads
        // configuration again. The same happens after Clear.
        if (_appSettings == null)
        {
            _appSettings = SettingsHelper.GetConfigurationSection("AppSettings").Get<AppSettings>();
        }

        return _appSettings;
    }

    /// <summary>
    /// Clear app settings
    /// </summary>
    public static void Clear()
    {
        ApplyAppSettings(null);
    }

    /// <summary>
    /// This is used to replace the AppSettings with a new instance
    /// </summary>
    /// <param name="appSettings">Input AppSettings object, null if we clear AppSettings</param>
    public static void ApplyAppSettings(AppSettings appSettings)
    {
        _appSettings = appSettings;
    }
}
