/*
 * Pairs a custom field's ids and types with a single value held as a string, whatever the data
 * type, and an optional entity id.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField
{
    public class CustomFieldWithStringValueModel
    {
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
        public string? Value { get; set; }
        public string? EntityId { get; set; }
    }
}
