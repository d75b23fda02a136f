/*
 * Holds a list of file attachment items, or grouped items, plus flags for how they are shown and
 * filtered; the constructor creates both lists empty so callers can add to them without null
 * checks.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;

/// <summary>
/// File Attachment Model.
/// </summary>
public class FileAttachmentViewModel
{
  /// <summary>
  /// Starts as an empty dictionary, so lookups and adds work before any filter is set.
  /// </summary>
  public Dictionary<string, FileAttachmentItemFilterValue> FilterValues { get; set; } = new Dictionary<string, FileAttachmentItemFilterValue>();
  public FileAttachmentViewModel()
  {
    List = new List<FileAttachmentItemViewModel>();
    GroupList = new List<FileGroupAttachmentItemViewModel>();
  }

  public FileAttachmentListTypeEnum ListType { get; set; }

  public FileAttachmentGroupTypeEnum GroupType { get; set; }

  public List<FileAttachmentItemViewModel> List { get; set; }

  public List<FileGroupAttachmentItemViewModel> GroupList { get; set; }

  public bool IsEmbedded { get; set; }
  public bool HidePreviewImageInfo { get; set; }
  public bool HideFileUsages { get; set; }

  public bool ActivateFileFilters { get; set; }
}
