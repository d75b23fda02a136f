// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.ConfigEntities.Users;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Auth.Contract.ConfigEntities.Importers
{
    /// <summary>
    /// Imports the configured applications; importers run in their sort order.
    /// </summary>
    public interface IApplicationConfigImporter : IConfigSortable
    {
        DataImportResult Import(IEnumerable<ApplicationConfig> applications);
    }

    /// <summary>
    /// Imports the configured tenants; importers run in their sort order.
    /// </summary>
    public interface ITenantConfigImporter : IConfigSortable
    {
        DataImportResult Import(IEnumerable<TenantConfig> tenants);
    }

    /// <summary>
    /// Imports the configured users, after the tenants; importers run in their sort order.
    /// </summary>
    public interface IUserConfigImporter : IConfigSortable
    {
        DataImportResult Import(IEnumerable<UserConfig> users);
    }
}
