// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Auth.Contract.Definitions.AppConfigs
{
    /// <summary>
    /// One module's application configuration: its roles, policies, clients, activities and components.
    /// </summary>
    public interface IAppConfigDefinition : IConfigSortable
    {
        ApplicationConfig GetApplication();
    }
}
