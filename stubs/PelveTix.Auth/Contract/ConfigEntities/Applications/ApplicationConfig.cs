// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.ConfigEntities.CustomFields;

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// One application of the auth server: its clients, activities, roles, policies, default
    /// activity roles, components and custom field entity definitions. Every list starts empty.
    /// </summary>
    public class ApplicationConfig
    {
        public string ApplicationId { get; set; }
        public string PrefixName { get; set; }
        public string Name { get; set; }
        public string Scope { get; set; }
        public string ScopeDescription { get; set; }
        public string Description { get; set; }

        public List<CustomFieldEntityConfigDefinition> CustomFieldEntityDefinitions { get; set; } = new List<CustomFieldEntityConfigDefinition>();
        public List<ApplicationClientConfig> ApplicationClients { get; set; } = new List<ApplicationClientConfig>();
        public List<ActivityConfig> Activities { get; set; } = new List<ActivityConfig>();
        public List<string> ActivityIdsToRemove { get; set; } = new List<string>();
        public List<RoleConfig> Roles { get; set; } = new List<RoleConfig>();
        public List<PolicyConfig> Policies { get; set; } = new List<PolicyConfig>();
        public List<ActivityRolesConfig> DefaultActivityRoles { get; set; } = new List<ActivityRolesConfig>();
        public List<ComponentConfig> ComponentConfigs { get; set; } = new List<ComponentConfig>();

        /// <summary>
        /// The machine-to-machine client of the application: the first client whose id contains
        /// "SyncApi" (ids are built as Customer_Module_Client_SyncApi), or null when it has none.
        /// </summary>
        public ApplicationClientConfig GetApplicationSyncApiClient()
        {
            return ApplicationClients?.FirstOrDefault(x => x.ClientId != null && x.ClientId.Contains("SyncApi"));
        }
    }
}
