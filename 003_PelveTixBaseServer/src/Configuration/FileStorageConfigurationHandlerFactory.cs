using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Configuration;

public class FileStorageConfigurationHandlerFactory
{
    /// <summary>
    /// Returns a new handler on each call and does not cache it.
    /// </summary>
    public static IFileStorageConfigurationHandler Create(AppSettings appSettings)
    {
        return new FileStorageConfigurationHandler(appSettings);
    }
}
