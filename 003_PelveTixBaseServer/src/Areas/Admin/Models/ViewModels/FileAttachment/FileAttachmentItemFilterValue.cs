/*
 * A plain holder for one file filter option: its value, name and description.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;

public class FileAttachmentItemFilterValue
{
  public string Value { get; set; }
  public string Name { get; set; }
  public string Description { get; set; }
}
