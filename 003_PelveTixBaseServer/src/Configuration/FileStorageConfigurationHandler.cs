using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Configuration;

/// <summary>
/// Folders and urls of the file storage, read from FileStorageSettings. Every storage type has its
/// own directory under the storage root: public files (served under the public request path),
/// hidden admin files and encrypted files.
/// </summary>
public class FileStorageConfigurationHandler : IFileStorageConfigurationHandler
{
    public const string PublicDirectoryUrl = "public/";
    public const string AdminHiddenDirectoryUrl = "admin/";
    public const string EncryptedDirectoryUrl = "encrypted/";

    /// <summary>
    /// Request path the public folder is served under.
    /// </summary>
    public const string PublicFolderRequestPath = "/files";

    private readonly FileStorageSettings _fileStorageSettings;
    private readonly string _applicationUrl;
    private string _extraRelativeModuleRootPath;

    public FileStorageConfigurationHandler(AppSettings appSettings)
    {
        _fileStorageSettings = appSettings.FileStorageSettings;
        _applicationUrl = appSettings.ApplicationUrl ?? string.Empty;
        _extraRelativeModuleRootPath = _fileStorageSettings.ExtraModuleRootPath;
    }

    /// <summary>
    /// The storage root: FileStorageSettings.Path, made absolute against the working directory.
    /// </summary>
    public string GetUploadFolder()
    {
        return Path.GetFullPath(_fileStorageSettings.Path);
    }

    public string GetPublicFolder()
    {
        return Path.Combine(GetUploadFolder(), PublicDirectoryUrl.TrimEnd('/'));
    }

    public string GetPublicFolderRequestPath()
    {
        return PublicFolderRequestPath;
    }

    public string GetDirectoryUrlFromStorageType(FileStorageType fileStorageType)
    {
        switch (fileStorageType)
        {
            case FileStorageType.Public:
                return PublicDirectoryUrl;
            case FileStorageType.AdminHidden:
                return AdminHiddenDirectoryUrl;
            case FileStorageType.AdminHiddenEncrypted:
                return EncryptedDirectoryUrl;
            default:
                throw new NotSupportedException("FileStorageType has no directory: " + fileStorageType);
        }
    }

    /// <summary>
    /// The type whose directory the url starts with; Undefined when none does.
    /// </summary>
    public FileStorageType GetStorageTypeFromUrl(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            var relativeUrl = url.TrimStart('/').ToLower();

            if (relativeUrl.StartsWith(PublicDirectoryUrl))
            {
                return FileStorageType.Public;
            }

            if (relativeUrl.StartsWith(AdminHiddenDirectoryUrl))
            {
                return FileStorageType.AdminHidden;
            }

            if (relativeUrl.StartsWith(EncryptedDirectoryUrl))
            {
                return FileStorageType.AdminHiddenEncrypted;
            }
        }

        return FileStorageType.Undefined;
    }

    public string GetExtraRelativeModuleRootPath()
    {
        return _extraRelativeModuleRootPath;
    }

    public void UpdateExtraRelativeModuleRootPath(string extraModuleRootPath)
    {
        _extraRelativeModuleRootPath = extraModuleRootPath;
    }

    public string GetApplicationUrl()
    {
        return _applicationUrl;
    }
}
