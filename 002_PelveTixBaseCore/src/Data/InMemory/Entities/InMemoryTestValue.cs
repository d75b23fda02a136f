using PelveTix.Shared.Core.Data;

namespace PelveTix.Base.Core.Data.InMemory.Entities;

/// <summary>
/// This entity should only be used for testing and demo purposes
/// </summary>
public class InMemoryTestValue(string tenantId) : BaseEntity(tenantId)
{
    #region Properties

    /// <summary>
    /// Tenant comes from the constructor via BaseEntity; these fields are all optional.
    /// </summary>
    public string? TestValueId { get; set; }
    public string? Name { get; set; }
    public string? ShortName { get; set; }
    public string? Description { get; set; }

    #endregion
}
