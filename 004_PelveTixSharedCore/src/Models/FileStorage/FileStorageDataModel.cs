using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileStorage;

/// <summary>
/// Describes one stored file, either an original or a transformed copy, as marked by IsOriginal.
/// </summary>
public class FileStorageDataModel
{
    public string TenantId { get; set; }
    public string FileName { get; set; }
    public string FileUrl { get; set; }
    public FileCategoryType FileCategoryType { get; set; }
    public string? FileMimeType { get; set; }
    public string? FileNameWithOutExtension { get; set; }
    public string? FileExtension { get; set; }
    public string? DirectoryUrl { get; set; }
    /// <summary>
    /// Stored as a long so files larger than 2 GB fit.
    /// </summary>
    public long FileContentLengthInBytes { get; set; }
    public bool IsOriginal { get; set; }
    /// <summary>
    /// Null for files that are not images.
    /// </summary>
    public FileStorageImageInfo? FileStorageImageInfo { get; set; }
    /// <summary>
    /// Null when the file has no public address.
    /// </summary>
    public string? PublicFileUrl { get; set; }

    /// <summary>
    /// FileStorageName is a special property that can be used to set a specific name on the storage system.
    /// If this property is not set then the files name will be used instead
    /// </summary>
    public string? FileStorageName { get; set; }

    public string OriginalFileName { get; set; }

    public string? SaveEntityId { get; set; }

    /// <summary>
    /// This is the folder where the files is saved like /accesing/securitytoken
    /// This is used so the file can be found from the transformation
    /// </summary>
    public string FolderUrl { get; set; }
    public bool IsEntityFile { get; set; }
    public string? RequestId { get; set; }
}

public class FileStorageImageInfo
{
    public int Width { get; set; }
    public int Height { get; set; }
}
