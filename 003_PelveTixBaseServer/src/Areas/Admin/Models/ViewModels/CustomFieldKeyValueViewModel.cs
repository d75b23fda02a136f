/*
 * Carries a title, a custom field id and a tab name as plain strings.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class CustomFieldKeyValueViewModel
{
    public string Title { get; set; }
    public string CustomFieldId { get; set; }
    public string TabName { get; set; }
}
