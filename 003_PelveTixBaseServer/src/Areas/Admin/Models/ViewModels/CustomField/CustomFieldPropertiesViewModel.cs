using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;

/// <summary>
/// The settings of a custom field class with their values (defaults, or the stored field's).
/// PrefixedKeys maps a setting key to the entity prefix its value is shown without.
/// </summary>
public class CustomFieldPropertiesViewModel
{
    public CustomFieldPropertiesParams Params { get; set; } = new CustomFieldPropertiesParams();
    public string? DisplayName { get; set; }
    public List<SharedCustomFieldSettingWithValue> CustomFieldSettingWithValues { get; set; } = new List<SharedCustomFieldSettingWithValue>();
    public Dictionary<string, string> PrefixedKeys { get; set; } = new Dictionary<string, string>();
    public List<string> Errors { get; set; } = new List<string>();
}
