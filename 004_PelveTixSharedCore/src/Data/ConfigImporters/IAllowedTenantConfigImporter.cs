using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Shared.Core.Data.ConfigImporters
{
    /// <summary>
    /// Imports the tenants a module is allowed to serve from tenant configuration.
    /// </summary>
    public interface IAllowedTenantConfigImporter
    {
        DataImportResult Import(IEnumerable<TenantConfig> tenants);
    }
}
