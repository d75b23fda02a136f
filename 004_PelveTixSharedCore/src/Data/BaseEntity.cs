using System;

namespace PelveTix.Shared.Core.Data;

/// <summary>
/// Adds soft-delete and audit timestamps on top of the required tenant id.
/// </summary>
public class BaseEntity : TenantEntity
{
    /// <summary>
    /// An empty tenant id throws from the TenantEntity constructor.
    /// </summary>
    public BaseEntity(string tenantId) : base(tenantId)
    {
    }

    /// <summary>
    ///     Represents the date and time in Coordinated Universal Time (UTC) when the entity was deleted.
    /// </summary>
    public DateTime? DeletedUtc { get; set; }

    /// <summary>
    ///     Represents the date and time in Coordinated Universal Time (UTC) when the entity was created.
    /// </summary>
    public DateTime CreatedUtc { get; set; }

    /// <summary>
    ///     Represents the date and time in Coordinated Universal Time (UTC) when the entity was last modified.
    /// </summary>
    public DateTime ModifiedUtc { get; set; }
}
