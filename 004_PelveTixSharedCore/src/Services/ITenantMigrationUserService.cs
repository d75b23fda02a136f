/*
 * Contract for moving a tenant's auth users: import from JSON text, export as specification
 * objects, and delete, each keyed by the active tenant id.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.TenantMigration;

namespace PelveTix.Shared.Core.Services
{
    public interface ITenantMigrationUserService
    {
        TenantMigrationImportResult ImportUsers(string activeTenantId, string jsonData);
        List<TenantMigrationSpecificationAuthUser> ExportUsers(string activeTenantId);
        bool DeleteUsers(string activeTenantId);
    }
}
