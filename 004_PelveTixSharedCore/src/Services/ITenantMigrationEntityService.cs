using PelveTix.Shared.Core.Models.TenantMigration;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Tenant migration of one kind of entity, found by EntityName.
    /// </summary>
    public interface ITenantMigrationEntityService
    {
        string EntityName { get; }
        TenantMigrationImportResult Import(string activeTenantId, string jsonData);
        /// <summary>
        /// Adds this entity's data of the tenant to specification.
        /// </summary>
        void Export(string activeTenantId, TenantMigrationSpecificationBaseModel specification);
        bool Delete(string activeTenantId, bool softDelete = false);
        TenantMigrationEntityInfo GetMigrationEntity(string activeTenantId);
    }
}
