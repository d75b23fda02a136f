/*
 * Holds a test value record bound to one tenant. The constructor throws ArgumentException for a
 * null or empty tenant id, and the private setter keeps TenantId fixed after construction.
 */
namespace PelveTix.Base.Core.Services.TenantMigrationServices;

public class TenantMigrationTestValueDbModel
{
    public TenantMigrationTestValueDbModel(string tenantId)
    {
        if (string.IsNullOrEmpty(tenantId))
        {
            throw new ArgumentException("TenantId is required");
        }

        TenantId = tenantId;
    }

    public string TenantId { get; private set; }
    public string TestValueId { get; set; }
    public string Name { get; set; }
    public string ShortName { get; set; }
    public string Description { get; set; }
    public System.DateTime? DeletedUtc { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}
