/*
 * Carries a changed custom field value for an entity, one nullable slot per data type, with an
 * optional ModifiedUtc stamp. It has no time span slot and no Encrypted flag, unlike
 * AddCustomFieldValueModel.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField
{
    public class UpdateCustomFieldValueModel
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
        public DateTime? ModifiedUtc { get; set; }
    }
}
