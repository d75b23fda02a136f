// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.ConfigEntities.Users;

namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// The configured applications, tenants and users that importers read.
    /// </summary>
    public interface IConfigEntities
    {
        IEnumerable<ApplicationConfig> GetAuthApplications();
        IEnumerable<TenantConfig> GetTenants();
        IEnumerable<UserConfig> GetUsers();
    }
}
