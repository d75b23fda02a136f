/*
 * Returns one custom field value on top of ReturnBaseModel, with every id optional and one
 * nullable slot per data type except time span, which it lacks.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomFieldValue
{
    public class GetCustomFieldValueModel : ReturnBaseModel
    {
        public string? CustomFieldValueId { get; set; } 
        public string? CustomFieldId { get; set; }
        public string? EntityId { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public string? StringValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
    }
}
