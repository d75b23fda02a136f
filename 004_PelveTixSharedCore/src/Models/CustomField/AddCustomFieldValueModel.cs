/*
 * Carries one value of a custom field for an entity, with a nullable slot per data type next to
 * the DataType marker. TimeSpanValue is held as a string here, while DateTimeValue is a real
 * DateTime.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField
{
    public class AddCustomFieldValueModel
    {
        public string? CustomFieldValueId { get; set; }
        public string CustomFieldId { get; set; }
        public string EntityId { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public string? StringValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public string? TimeSpanValue { get; set; }
        public bool Encrypted { get; set; }
    }
}
