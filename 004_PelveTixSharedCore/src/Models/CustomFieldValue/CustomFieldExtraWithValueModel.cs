/*
 * Holds a custom field's definition together with a value, one nullable slot per data type, with
 * date-time and time span as strings. Its fields match the first ones of
 * CustomFieldWithValueModel, but it has no entity id, flags or additional settings, so no sort
 * order or field key can be derived from it.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomFieldValue
{
    public class CustomFieldExtraWithValueModel
    {
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
        public string? Title { get; set; }
        public string? TabName { get; set; }
        public string? OptionFieldsJson { get; set; }
        public string? OptionValuesJson { get; set; }
        public string? CustomFieldEntityName { get; set; }
        public string? CustomFieldValueId { get; set; }
        public string? StringValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public string? DateTimeValue { get; set; }
        public string? TimeSpanValue { get; set; }
    }
}
