/*
 * Describes one stored file for display: its names, URLs, MIME type, size, storage and category,
 * image dimensions and the ids that link it to entities and transformations. Only
 * HtmlTitleDictionary is set by the constructor, and every other reference property starts null
 * until the caller fills it.
 */
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;

public class FileStorageFileViewModel
{
  public FileStorageFileViewModel()
  {
    HtmlTitleDictionary = new Dictionary<string, string>();
  }
  public string FileName { get; set; }
  public string LongFileName { get; set; }
  public string FileUrl { get; set; }
  public string FileGetUrl { get; set; }
  public string MimeType { get; set; }
  public long ContentSizeInBytes { get; set; }
  public bool IsOriginal { get; set; }
  public FileStorageType FileStorageType { get; set; }
  public FileCategoryType FileCategoryType { get; set; }
  public DateTime CreatedUtc { get; set; }
  /// <summary>
  /// Kept beside CreatedUtc so a preformatted text form can be shown; the two are set separately
  /// and nothing here keeps them in step.
  /// </summary>
  public string CreatedUtcString { get; set; }
  public int? Width { get; set; }
  public int? Height { get; set; }
  public string FileImageThumbUrl { get; set; }
  public string? FileItemId { get; set; }
  public string? FileMetaItemId { get; set; }
  public string? EntityId { get; set; }
  public string? FileTranformationId { get; set; }
  public string FileArchieveId { get; set; }
  public string Id { get; set; }
  public string HtmlTitle { get; set; }
  public string FolderUrl { get; set; }
  public bool IsEntityFile { get; set; }
  public string FileIconUrl { get; set; }
  public string FileExtension { get; set; }
  public string FileCategoryTypeName { get; set; }
  /// <summary>
  /// Created empty by the constructor, so entries can be added directly.
  /// </summary>
  public Dictionary<string, string> HtmlTitleDictionary { get; set; }
  public int NumOfDependencies { get; set; }
  public bool IsInlineMimeType { get; set; }
  public string FileCategoryTypeDescription { get; set; }
  public bool IsImage { get; set; }
}
