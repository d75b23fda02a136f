using System;

namespace PelveTix.Shared.Core.Data;

/// <summary>
/// A null AnonymizedUtc means the entity has not been anonymized.
/// </summary>
public class AnonymizeBaseEntity : BaseEntity
{
    public AnonymizeBaseEntity(string tenantId) : base(tenantId)
    {
    }

    /// <summary>
    ///     Anonymized date timestamp in Utc.
    /// </summary>
    public DateTime? AnonymizedUtc { get; set; }
}
