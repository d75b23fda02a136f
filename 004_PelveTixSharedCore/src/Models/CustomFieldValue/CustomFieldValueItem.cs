/*
 * Holds one custom field value for an entity, with the tenant id taken at construction and an
 * optional embedded CustomFieldItem definition beside the plain CustomFieldId. Each data type has
 * its own nullable slot, with time span as a real TimeSpan.
 */
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomFieldValue;

public class CustomFieldValueItem
{
    public CustomFieldValueItem(string tenantId)
    {
        TenantId = tenantId;
    }

    public string TenantId { get; set; }
    public string? CustomFieldValueId { get; set; }
    public string CustomFieldId { get; set; }
    public CustomFieldItem? CustomField { get; set; }
    public string? EntityId { get; set; }
    public CustomFieldDataType DataType { get; set; }
    public string? StringValue { get; set; }
    public decimal? DecimalValue { get; set; }
    public int? IntValue { get; set; }
    public bool? BoolValue { get; set; }
    public DateTime? DateTimeValue { get; set; }
    public TimeSpan? TimeSpanValue { get; set; }
}
