using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Shared.Core.Models.FileAttachment;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;

public class FileActionPanelOptionalSettings
{
  /// <summary>
  /// The defaults give an image-only panel with preview on, at most three files and primary
  /// storage. ShowPropertiesInfo, SimulateSaveFilesError and DisplayTooltipSettings are not set
  /// here and stay false or null.
  /// </summary>
  public FileActionPanelOptionalSettings()
  {
    HeadingInfo = string.Empty;
    Description = string.Empty;
    PreviewEnabled = true;
    MaxFiles = 3;
    // This is a comma-separated list of extensions with no spaces. Assigning a new value replaces
    // the whole list, so include any image types that are still wanted.
    AcceptedFileTypes = ".png,.jpeg,.jpg,.gif,.tif,.tiff";
    // Ids start as empty strings while the matching names start as null. A not-set check needs
    // string.IsNullOrEmpty on both to treat them the same.
    EntityId = "";
    EntityName = null;
    FileTransformationId = "";
    FileTransformationName = null;
    // This is off by default, so the entity's existing attachments are kept when new files are
    // added.
    EntityFilesCleanupBeforeAdd = false;
    FileStorageType = FileStorageType.Primary;
    ReferenceId = "";
    ReferenceName = null;
    UseUniqueFilePrefix = false;
    ExtraRelativePath = string.Empty;
    HidePreviewImageInfo = false;
    HideFileUsages = false;
  }

  /// <summary>
  /// Heading information.
  /// </summary>
  public string HeadingInfo { get; set; }

  /// <summary>
  /// Description text.
  /// </summary>
  public string Description { get; set; }

  /// <summary>
  /// Enable the preview for the files.
  /// </summary>
  public bool PreviewEnabled { get; set; }

  /// <summary>
  /// Maximum of files to upload.
  /// </summary>
  public int MaxFiles { get; set; }

  /// <summary>
  /// Accepted Files Types to Upload.
  /// Example: .png, .jpeg, .jpg, .png, .gif, .tif, .tiff" or image/*
  /// </summary>
  public string AcceptedFileTypes { get; set; }

  /// <summary>
  /// Associate file to entity item by entity id.
  /// </summary>
  public string EntityId { get; set; }

  /// <summary>
  /// Associate file to entity item by entity name.
  /// </summary>
  public string EntityName { get; set; }

  /// <summary>
  /// Associate file to file transformation by file transformation id.
  /// </summary>
  public string FileTransformationId { get; set; }

  /// <summary>
  /// Associate file to file transformation item by file transformation item name.
  /// </summary>
  public string FileTransformationName { get; set; }

  /// <summary>
  /// Clean up the entity item file attachments before adding the new file attachments.
  /// </summary>
  public bool EntityFilesCleanupBeforeAdd { get; set; }

  /// <summary>
  /// Storage file location.
  /// </summary>
  public FileStorageType FileStorageType { get; set; }

  /// <summary>
  /// Associate file to reference id.
  /// </summary>
  public string ReferenceId { get; set; }

  /// <summary>
  /// Associate file to reference name.
  /// </summary>
  public string ReferenceName { get; set; }

  /// <summary>
  /// Store the file with partial name and unique prefix.
  /// </summary>
  public bool UseUniqueFilePrefix { get; set; }


  /// <summary>
  /// Extra relative path. To be set up at AppSeetings.json
  /// </summary>
  public string ExtraRelativePath { get; set; }

  /// <summary>
  /// Hide the preview image information.
  /// </summary>
  public bool HidePreviewImageInfo { get; set; }

  /// <summary>
  /// Hide the file usages.
  /// </summary>
  public bool HideFileUsages { get; set; }

  /// <summary>
  /// Display properties information.
  /// </summary>
  public bool ShowPropertiesInfo { get; set; }

  /// <summary>
  /// For test purposes, simulate an error in the save file process.
  /// </summary>
  public bool SimulateSaveFilesError { get; set; }

  /// <summary>
  /// Build the tooltip HTML component.
  /// You an set the ToolTipText or BathResourceItemKey.
  /// BathResourceItemKey is a resource key used to translate the tooltip text.
  /// </summary>
  public DisplayTooltipSettings? DisplayTooltipSettings { get; set; }
}
