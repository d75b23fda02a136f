using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Models.FileAttachment;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;

public class FileStorageDropzoneViewModel : FileStorageBaseViewModel
{
  public string UploadUrl { get; set; }

  /// <summary>
  /// Return     btn url.
  /// </summary>
  public string ReturnBtnUrl { get; set; }
  public FileStorageDropzoneSettingsViewModel DropzoneSettings { get; set; }
  public List<SaveFileResult> SaveFileResults { get; set; }
  public string HeadingInfo { get; set; }
  public string Description { get; set; }
  public bool ShowPropertiesInfo { get; set; }
  public Dictionary<string, string> JSTranslations { get; set; } = new Dictionary<string, string>();

  /// <summary>
  /// Csrf token to valid the upload file.
  /// </summary>
  public string? Token { get; set; }

  /// <summary>
  /// Hide the preview image information.
  /// </summary>
  public bool HidePreviewImageInfo { get; set; }

  /// <summary>
  /// Hide the file usages.
  /// </summary>
  public bool HideFileUsages { get; set; }

  /// <summary>
  /// Build the tooltip HTML component.
  /// You an set the ToolTipText or BathResourceItemKey.
  /// BathResourceItemKey is a resource key used to translate the tooltip text.
  /// </summary>
  public DisplayTooltipSettings? DisplayTooltipSettings { get; set; }

  /// <summary>
  /// The drop-zone defaults post to the admin SaveDropZoneFiles action, use primary storage and
  /// show English heading text. Token and DisplayTooltipSettings stay null until set.
  /// </summary>
  public FileStorageDropzoneViewModel()
  {
    UploadUrl = "/Admin/FileStorage/SaveDropZoneFiles";
    FileStorageType = FileStorageType.Primary;
    DropzoneSettings = new FileStorageDropzoneSettingsViewModel();
    SaveFileResults = new List<SaveFileResult>();
    HeadingInfo = "Attach Files";
    Description = "drag and drop files below";
    ShowPropertiesInfo = false;
    UseUniqueFilePrefix = false;
  }

  public override string ToString()
  {
    // The upload URL is put before the base description, e.g. "UploadUrl: /x," followed by
    // whatever base.ToString returns, with no space after the comma.
    return $"UploadUrl: {UploadUrl}," + base.ToString();
  }
}
