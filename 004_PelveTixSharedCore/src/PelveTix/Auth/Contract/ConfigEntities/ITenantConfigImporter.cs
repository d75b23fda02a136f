using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// Imports tenant configuration for one module, in the order given by GetSortOrder.
    /// </summary>
    public interface ITenantConfigImporter
    {
        DataImportResult Import(IEnumerable<TenantConfig> tenants);
        double GetSortOrder();
        string ModuleName { get; }
    }
}
