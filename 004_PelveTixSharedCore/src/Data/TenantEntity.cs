using System;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Shared.Core.Data;

public class TenantEntity
{   
    public TenantEntity(string tenantId)
    {
        // Null and empty both throw; a whitespace-only id is accepted.
        if (string.IsNullOrEmpty(tenantId))
        {
            throw new ArgumentException("TenantId is required");
        }
        
        // Private setter: the tenant can only be set through the constructor.
        TenantId = tenantId;
    }
    
    /// <summary>
    /// Represents the unique identifier of the tenant to which the entity belongs. Must have when have more domain and system users are one database
    /// </summary>
    [Required]
    public string TenantId { get; private set; }
}
