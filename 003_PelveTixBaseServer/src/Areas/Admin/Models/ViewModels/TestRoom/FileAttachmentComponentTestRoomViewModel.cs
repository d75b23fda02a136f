/*
 * Test-room model for the file attachment component, adding errors, upload panel settings, names
 * and a tooltip to the custom field model it extends.
 */
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.FileAttachment;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestRoom;

public class FileAttachmentComponentTestRoomViewModel : CustomFieldModel
{
  public FileAttachmentComponentTestRoomViewModel()
  {
    Errors = new List<string>();
    FileActionPanelOptionalSettings = new FileActionPanelOptionalSettings();
  }
  public ICollection<string> Errors { get; set; }
  /// <summary>
  /// Created with its default settings by the constructor, while DisplayTooltipSettings is not set
  /// and stays null until assigned.
  /// </summary>
  public FileActionPanelOptionalSettings FileActionPanelOptionalSettings { get; set; }
  public string TestValueId { get; set; }
  public string Name { get; set; }
  public string ShortName { get; set; }
  public string Description { get; set; }
  public DisplayTooltipSettings DisplayTooltipSettings { get; set; }
}
