/*
 * One stored file variant: URL, MIME type, byte size, original flag and optional dimensions,
 * without any ids.
 */
namespace PelveTix.Shared.Core.Models.FileItem;

public class FileMetaItemModel
{
    public string? FileUrl { get; set; }
    public string? FileMimeType { get; set; }
    public long FileContentSizeInBytes { get; set; }
    public bool IsOriginal { get; set; }
    public int? Width { get; set; }
    public int? Height { get; set; }
}
