using System.Text.Json;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Core.Fakes
{
    /// <summary>
    /// THIS IS ONLY AN EXAMPLE. This user service is used by TenantMigrationApi to perform
    /// some test and run some examples. In almost all cases this is *not* something that you want
    /// to use or copy to your own destination project so do NOT include this in any other products.
    ///
    /// If using this service class you will get en endpont that: /v1/tenant-migration/user.
    /// The endpoint has all four methods that exist in TenantMigrationApi.
    ///
    /// * https://localhost:7289/v1/tenant-migration/export/user - Export will do Get and return xml or json.
    /// * https://localhost:7289/v1/tenant-migration/user/count - Count will return how many users exist.
    /// * https://localhost:7289/v1/tenant-migration/user - Import user(s).
    /// * https://localhost:7289/v1/tenant-migration/user - Delete user(s).
    /// </summary>
    public class TenantMigrationUserDummyService : ITenantMigrationEntityService
    {
        /// <summary>
        /// An in-memory list only: Import never fills it, so Count stays 0 unless callers add users
        /// directly.
        /// </summary>
        public List<TenantMigrationSpecificationAuthUser> AuthUsers { get; set; }

        public TenantMigrationUserDummyService()
        {
            AuthUsers = new List<TenantMigrationSpecificationAuthUser>();
        }

        public string EntityName
        {
            get
            {
                return "DummyUser"; // This is the name how the API will search for this service.
            }        
        }

        /// <summary>
        /// Ignores the JSON data and always reports an empty result.
        /// </summary>
        public TenantMigrationImportResult Import(string activeTenantId, string jsonData)
        {
            var returnValue = new TenantMigrationImportResult();
			return returnValue; // Ok, since this is a simple demo.
        }

        public void Export(string activeTenantId, TenantMigrationSpecificationBaseModel specification)
        {
        }

        /// <summary>
        /// The softDelete flag is ignored; every user in the list is removed regardless of tenant.
        /// </summary>
        public bool Delete(string activeTenantId, bool softDelete = false)
        {
            AuthUsers.Clear(); // Remove all dummy users.
            return true;
        }

        /// <summary>
        /// Count reflects the in-memory list at the moment of the call.
        /// </summary>
        public TenantMigrationEntityInfo GetMigrationEntity(string activeTenantId)
        {
            return new TenantMigrationEntityInfo { Name = EntityName, Description = "Dummy Users", Count = AuthUsers.Count };
        }
    }
}
