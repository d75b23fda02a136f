using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;

/// <summary>
/// File Attachment Item View Model.
/// </summary>
public class FileAttachmentItemViewModel
{
  /// <summary>
  /// Get or set the Field Value.
  /// </summary>
  public string EntityId { get; set; }

  /// <summary>
  /// Get or set the Url value.
  /// </summary>
  public string Url { get; set; } // Item value

  /// <summary>
  /// Name of file to show.
  /// </summary>
  public string Name { get; set; } // Item text->  Field to show 
  public FileCategoryType FileCategoryType { get; set; }
  public bool IsImage { get; set; }
  public string FileExtension { get; set; }
  public string FileCategoryTypeName { get; set; }
  public string HtmlTitle { get; set; }
  public string ThumbImageUrl { get; set; }
  public int NumOfDependencies { get; set; }
  public bool IsInlineMimeType { get; set; }
  /// <summary>
  /// FilterValue starts null and is not set here. Views must null-check it before reading Value,
  /// Name or Description.
  /// </summary>
  public FileAttachmentItemFilterValue FilterValue { get; set; }
}
