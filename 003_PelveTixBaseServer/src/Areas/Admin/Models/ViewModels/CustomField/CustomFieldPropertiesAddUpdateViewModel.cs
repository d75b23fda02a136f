namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;

/// <summary>
/// The add/update form of a custom field's properties: whether it adds or updates, and the class
/// display name.
/// </summary>
public class CustomFieldPropertiesAddUpdateViewModel
{
    public CustomFieldPropertiesParams Params { get; set; } = new CustomFieldPropertiesParams();
    public string? DisplayName { get; set; }
    public CustomFieldPropertiesStatus Status { get; set; }
    public List<string> Errors { get; set; } = new List<string>();
}
