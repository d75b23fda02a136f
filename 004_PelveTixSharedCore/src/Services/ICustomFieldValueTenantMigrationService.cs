using System.Collections.Generic;
using PelveTix.Shared.Core.Models.TenantMigration;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Tenant migration of custom field values, which the tenant migration service runs beside the
    /// entity services.
    /// </summary>
    public interface ICustomFieldValueTenantMigrationService
    {
        string EntityName { get; }
        /// <summary>
        /// Fills entities with the tenant's stored values of customFieldEntityId.
        /// </summary>
        void Apply(IEnumerable<TenantMigrationCustomFieldValuesEntityModel> entities, string customFieldEntityId, string tenantId, bool addEvenIfNotExists = false);
        TenantMigrationImportResult Import(string activeTenantId, IEnumerable<TenantMigrationCustomFieldValuesEntityModel> entities, string customFieldEntityId);
        bool Delete(string activeTenantId, bool softDelete = false);
        TenantMigrationEntityInfo GetMigrationEntity(string activeTenantId);
    }
}
