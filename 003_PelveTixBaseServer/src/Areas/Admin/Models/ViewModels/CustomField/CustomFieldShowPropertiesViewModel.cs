using PelveTix.Auth.Contract.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;

/// <summary>
/// The arguments of the custom field properties page, passed on to its view components.
/// </summary>
public class CustomFieldShowPropertiesViewModel
{
    public CustomFieldDataType? DataType { get; set; }
    public CustomFieldType? FieldType { get; set; }
    public string? CustomFieldId { get; set; }
    public string? CustomFieldEntityId { get; set; }
}
