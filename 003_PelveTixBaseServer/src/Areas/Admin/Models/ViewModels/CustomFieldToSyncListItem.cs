/*
 * Pairs a custom field id with a description string.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class CustomFieldToSyncListItem
{
    public string CustomFieldId { get; set; }
    public string Description { get; set; }
}
