using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Shared.Core.Data.ConfigImporters
{
    /// <summary>
    /// Imports the custom fields that are synced from auth, using tenant configuration.
    /// </summary>
    public interface IAuthSyncCustomFieldConfigImporter
    {
        DataImportResult Import(IEnumerable<TenantConfig> tenants);
    }
}
