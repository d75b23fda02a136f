using PelveTix.Auth.Contract.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;

/// <summary>
/// Selects the custom field whose properties are shown: a data type and field type (with the
/// entity) for a new field, or the id of an existing one.
/// </summary>
public class CustomFieldPropertiesParams
{
    public CustomFieldDataType? DataType { get; set; }
    public CustomFieldType? FieldType { get; set; }
    public string? CustomFieldId { get; set; }
    public string? CustomFieldEntityId { get; set; }
}
