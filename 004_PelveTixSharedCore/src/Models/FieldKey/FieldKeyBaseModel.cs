/*
 * Holds a field key's name, type and tenant, with optional id, reference source id and entity
 * source name.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FieldKey;

public class FieldKeyBaseModel
{
    public string? FieldKeyId { get; set; }
    public string FieldKeyName { get; set; }
    public string? ReferenceSourceId { get; set; }
    public FieldKeyType FieldKeyType { get; set; }
    public string? EntitySourceName { get; set; }
    public string TenantId { get; set; }
}
