using System;

namespace PelveTix.Shared.Core.Data;

/// <summary>
/// Same timestamps as BaseEntity but with no tenant id, so there is no tenant check.
/// </summary>
public class ChangeEntity
{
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
