/*
 * Gathers the application configuration: the application itself, its roles, activities, components
 * and policies, and the app config definitions. Roles and activities each have a separate
 * FromFiles getter as well.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions.AppConfigs;
namespace PelveTix.Shared.Core.Services
{
    public interface IAppConfigDefinitionMaster
    {
        ApplicationConfig GetApplication();
        IEnumerable<RoleConfig> GetAllRoles();
        IEnumerable<RoleConfig> GetAllRolesFromFiles();
        IEnumerable<ActivityConfig> GetAllActivities();
        IEnumerable<ActivityConfig> GetAllActivitiesFromFiles();
        IEnumerable<IAppConfigDefinition> GetAllApplicationConfigDefintions();
        IEnumerable<ComponentConfig> GetAllComponents();
        IEnumerable<PolicyConfig> GetAllPolicies();
    }
}
