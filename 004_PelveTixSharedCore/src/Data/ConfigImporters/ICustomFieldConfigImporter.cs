using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Shared.Core.Data.ConfigImporters
{
    /// <summary>
    /// Imports custom field definitions declared in tenant configuration.
    /// </summary>
    public interface ICustomFieldConfigImporter
    {
        DataImportResult Import(IEnumerable<TenantConfig> tenants);
    }
}
