/*
 * Supplies file storage locations: the public and upload folders, the public folder's request path
 * and the application URL. It also maps in both directions between a FileStorageType and a
 * directory URL, and holds an extra module root path that UpdateExtraRelativeModuleRootPath can
 * change at runtime.
 */
using PelveTix.Auth.Client.Types.FileStorage;

namespace PelveTix.Shared.Core.Configuration
{
    public interface IFileStorageConfigurationHandler
    {
        string GetPublicFolder();
        string GetPublicFolderRequestPath();
        string GetUploadFolder();
        string GetDirectoryUrlFromStorageType(FileStorageType fileStorageType);
        FileStorageType GetStorageTypeFromUrl(string url);
        string GetExtraRelativeModuleRootPath();
        void UpdateExtraRelativeModuleRootPath(string extraModuleRootPath);
        string GetApplicationUrl();
    }
}
