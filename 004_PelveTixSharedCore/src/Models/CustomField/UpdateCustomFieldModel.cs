/*
 * Holds the full settings of an existing custom field for an update, like AddCustomFieldModel but
 * with a required id, an optional ModifiedUtc stamp and nullable additional settings. ReadOnly is
 * explicitly false unless set.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField;

public class UpdateCustomFieldModel
{
    public string CustomFieldId { get; set; }
    public string CustomFieldEntityId { get; set; }
    public CustomFieldDataType DataType { get; set; }
    public CustomFieldType FieldType { get; set; }
    public string Title { get; set; }
    public string? TabName { get; set; }
    public bool FieldNeedToBeAnonymized { get; set; }
    public string? OptionFieldsJson { get; set; }
    public string? OptionValuesJson { get; set; }
    public bool Encrypted { get; set; }
    public DateTime? ModifiedUtc { get; set; }
    public bool ReadOnly { get; set; } = false;
    public AuthCustomFieldAdditionalSettings? AdditionalSettings { get; set; }
}
