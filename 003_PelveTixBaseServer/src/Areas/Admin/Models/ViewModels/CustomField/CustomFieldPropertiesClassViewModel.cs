using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;

/// <summary>
/// The custom field class (its settings and display name) for the requested types, and for an
/// existing field its stored model. Status is Update for an existing field, Add for a new one.
/// </summary>
public class CustomFieldPropertiesClassViewModel
{
    public CustomFieldDataType? DataType { get; set; }
    public CustomFieldType? FieldType { get; set; }
    public string? CustomFieldId { get; set; }
    public string? CustomFieldEntityName { get; set; }
    public ISharedCustomFieldClass? CustomFieldClass { get; set; }
    public AuthCustomFieldModel? CustomFieldModel { get; set; }
    public IEnumerable<SharedCustomFieldSetting> CustomFieldSettings { get; set; } = Enumerable.Empty<SharedCustomFieldSetting>();
    public string? CustomFieldClassDisplayName { get; set; }
    public List<string> Errors { get; set; } = new List<string>();

    public bool IsValid => Errors.Count == 0;

    public CustomFieldPropertiesStatus Status =>
        CustomFieldModel != null
            ? CustomFieldPropertiesStatus.Update
            : CustomFieldClass != null ? CustomFieldPropertiesStatus.Add : CustomFieldPropertiesStatus.None;
}
