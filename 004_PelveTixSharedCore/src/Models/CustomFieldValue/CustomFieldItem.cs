/*
 * Describes a custom field definition: owning entity id, data and field type, title, optional tab
 * and option JSON strings. FieldNeedToBeAnonymized starts false unless set.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomFieldValue;

public class CustomFieldItem
{
    public string CustomFieldId { get; set; }
    public string CustomFieldEntityId { get; set; }
    public CustomFieldDataType DataType { get; set; }
    public string Title { get; set; }
    public string? TabName { get; set; }
    public bool FieldNeedToBeAnonymized { get; set; } = false;
    public CustomFieldType FieldType { get; set; }
    public string? OptionFieldsJson { get; set; }
    public string? OptionValuesJson { get; set; }
}
