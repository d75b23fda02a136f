// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Auth.Contract.Definitions.TenantConfigs
{
    /// <summary>
    /// One module's tenant configuration: the tenant with its custom fields and groups.
    /// </summary>
    public interface INetCoreTenantConfigDefinition : IConfigSortable
    {
        TenantConfig GetTenant();
    }

    /// <summary>
    /// One module's user configuration definitions.
    /// </summary>
    public interface IUserConfigDefinitions : IConfigSortable
    {
    }
}
