using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Models.TenantMigration;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Exports, imports and deletes all data of a tenant through the registered
    /// ITenantMigrationEntityService instances. Of several registered services the one highest in
    /// sort order is used.
    /// </summary>
    public interface ITenantMigrationService : IConfigSortable
    {
        /// <summary>
        /// Returns the JSON of the entities the filter selects.
        /// </summary>
        string Export(string tenantId, TenantMigrationExportFilter tenantMigrationExportFilter);
        TenantMigrationImportResult Import(string tenantId, string jsonData);
        /// <summary>
        /// Deletes the tenant's data of every entity.
        /// </summary>
        void Exterminate(string tenantId);
        TenantMigrationInfo GetInfo(string tenantId);
    }
}
