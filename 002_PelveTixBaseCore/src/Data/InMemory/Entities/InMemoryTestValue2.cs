using PelveTix.Shared.Core.Data;

namespace PelveTix.Base.Core.Data.InMemory.Entities;

/// <summary>
/// This entity should only be used for testing and demo purposes
/// </summary>
public class InMemoryTestValue2(string tenantId) : BaseEntity(tenantId)
{
    #region Properties

    /// <summary>
    /// Same shape as InMemoryTestValue but kept in its own list and cleared separately.
    /// </summary>
    public string? TestValueId { get; set; }
    public string? Name { get; set; }
    public string? ShortName { get; set; }
    public string? Description { get; set; }

    #endregion
}
