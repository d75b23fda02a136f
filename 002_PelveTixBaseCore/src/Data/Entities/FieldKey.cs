/*
 * Tenant-scoped entity, keyed by FieldKeyId, holding the same name, type, reference source and
 * entity source values that the field-key injector sets on its add models.
 */
using System.ComponentModel.DataAnnotations;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.Entities;

public class FieldKey(string tenantId) : BaseEntity(tenantId)
{
    #region Properties

    [Key]
    public string? FieldKeyId { get; set; }

    public string? FieldKeyName { get; set; }
    public string? ReferenceSourceId { get; set; }
    public FieldKeyType FieldKeyType { get; set; }
    public string? EntitySourceName { get; set; }

    #endregion
}
