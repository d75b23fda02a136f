/*
 * Property bag for one custom field value on an entity, tied to a tenant set at construction; the
 * value is held in nullable typed properties, one for each kind of data.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.Models.CustomFieldValue
{
    public class CustomFieldValueItem
    {
        /// <summary>
        /// There is no parameterless constructor, so every instance must be given a tenant id.
        /// </summary>
        public CustomFieldValueItem(string tenantId)
        {
            TenantId = tenantId;
        }

        public string TenantId { get; set; }

        public string CustomFieldValueId { get; set; }

        public string CustomFieldId { get; set; }

        public CustomFieldItem CustomField { get; set; }

        public string EntityId { get; set; }

        public CustomFieldDataType DataType { get; set; }

        public string StringValue { get; set; }

        public decimal? DecimalValue { get; set; }

        public int? IntValue { get; set; }

        public bool? BoolValue { get; set; }

        public System.DateTime? DateTimeValue { get; set; }

        public System.TimeSpan? TimeSpanValue { get; set; }
    }
}
