/*
 * Flattens an archived file for reading: file identity and location (URLs, names, extension, MIME
 * type, storage), size and image dimensions, then the archive details such as user, reference,
 * title and metadata JSON. Image width and height are plain ints, so they default to 0 when unset,
 * unlike the nullable dimensions in FileMetaItemGetModel.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileArchiveItem;

public class FileArchiveItemGetModel
{
    public string? FileArchiveItemId { get; set; }
    public string? FriendlyId { get; set; }
    public string? ExternalId { get; set; }
    public string? FileName { get; set; }
    public string? FileUrl { get; set; }
    public FileCategoryType FileCategoryType { get; set; }
    public string? FileMimeType { get; set; }
    public string? FileNameWithOutExtension { get; set; }
    public string? FileExtension { get; set; }
    public string? DirectoryUrl { get; set; }
    /// <summary>
    /// A long, so sizes beyond int.MaxValue bytes still fit.
    /// </summary>
    public long FileContentLengthInBytes { get; set; }
    public bool IsOriginal { get; set; }
    public int FileStorageImageInfoWidth { get; set; }
    public int FileStorageImageInfoHeight { get; set; }
    public string? PublicFileUrl { get; set; }
    public string? FileStorageName { get; set; }
    public PelveTix.Auth.Client.Types.FileStorage.FileStorageType FileStorageType { get; set; }
    public string? OriginalFileName { get; set; }
    
    public string? UserId { get; set; }
    public string? RequestId { get; set; }
    public string? ReferenceId { get; set; }
    public string? ReferenceName { get; set; }
    public string? Title { get; set; }
    public string? Description { get; set; }
    public string? MetaDataAsJson { get; set; }
    public DateTime CreatedUtc { get; set; }
    public string? FolderUrl { get; set; }
    public bool IsEntityFile { get; set; }
}
