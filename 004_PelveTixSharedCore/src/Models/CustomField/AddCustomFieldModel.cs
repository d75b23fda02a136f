/*
 * Holds the settings of one custom field to add: its owning entity id, data and field type, title,
 * optional tab, option JSON strings, flags and additional settings. Only CustomFieldId, TabName
 * and the two option JSON strings are nullable.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField;

public class AddCustomFieldModel
{
    public string? CustomFieldId { get; set; }
    public string CustomFieldEntityId { get; set; }
    public CustomFieldDataType DataType { get; set; }
    public CustomFieldType FieldType { get; set; }
    public string Title { get; set; }
    public string? TabName { get; set; }
    public bool FieldNeedToBeAnonymized { get; set; }
    public string? OptionFieldsJson { get; set; }
    public string? OptionValuesJson { get; set; }
    public bool Encrypted { get; set; }
    public bool ReadOnly { get; set; }
    public AuthCustomFieldAdditionalSettings AdditionalSettings { get; set; }
}
