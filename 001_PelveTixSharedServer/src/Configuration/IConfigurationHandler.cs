/*
 * Declares getters for the AppSettings object and for three folder or path strings.
 */
namespace PelveTix.Shared.Server.Configuration
{
    public interface IConfigurationHandler
    {
        AppSettings GetAppSettings();
        string GetSearchIndexFolder();
        string GetAdvancedFilterIndexFolder();
        string GetWebRootPath();
    }
}
