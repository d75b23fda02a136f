/*
 * Keeps migration users in an in-memory list and ignores the tenant id in every method.
 * ExportUsers hands out the held list, DeleteUsers empties it, and ImportUsers ignores its JSON
 * and returns a new default result.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Core.Models.TenantMigration
{
    public class TenantMigrationUserDummyService : ITenantMigrationUserService
    {
        public TenantMigrationUserDummyService() : base()
        {
            AuthUsers = new List<TenantMigrationSpecificationAuthUser>();
        }

        public List<TenantMigrationSpecificationAuthUser> AuthUsers { get; set; }

        public TenantMigrationImportResult ImportUsers(string activeTenantId, string jsonData)
        {
            return new TenantMigrationImportResult();
        }

        public List<TenantMigrationSpecificationAuthUser> ExportUsers(string activeTenantId)
        {
            // The same list instance is returned, so changes made by the caller also change
            // AuthUsers.
            return AuthUsers;
        }

        public bool DeleteUsers(string activeTenantId)
        {
            AuthUsers.Clear();
            // Succeeds unconditionally, even when the list was already empty.
            return true;
        }
    }
}
