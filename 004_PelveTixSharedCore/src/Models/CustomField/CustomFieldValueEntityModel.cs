/*
 * Holds one stored custom field value for an entity within a tenant, with a nullable slot per data
 * type. Unlike AddCustomFieldValueModel, TimeSpanValue is a real TimeSpan here, and the tenant id
 * travels with the value.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField
{
    public class CustomFieldValueEntityModel
    {
        public string? CustomFieldValueId { get; set; }
        public string EntityId { get; set; }
        public CustomFieldDataType DataType { get; set; }

        public bool? BoolValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public int? IntValue { get; set; }
        public string? StringValue { get; set; }
        public TimeSpan? TimeSpanValue { get; set; }
        public string CustomFieldId { get; set; }
        public string TenantId { get; set; }
        
        public bool Encrypted { get; set; }
    }
}
