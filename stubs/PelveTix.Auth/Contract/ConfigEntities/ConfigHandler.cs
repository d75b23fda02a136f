// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract._NetCore.FileHandling;
using PelveTix.Auth.Contract._SharedInterfaces;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.ConfigEntities.Users;
using PelveTix.Auth.Contract.Files;

namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// Holds the config entities of the installation: the applications, tenants and users that the
    /// JSON files of the config folder define and those that definitions hand it with the Add
    /// methods. The folder is read once, on the first lookup; an entity added under an id replaces
    /// the one held under that id.
    /// </summary>
    public class ConfigHandler : IConfigEntities
    {
        private readonly ConfigConverter _configConverter;
        private readonly IConfigFolderFileHandler _configFolderFileHandler;
        private readonly List<ApplicationConfig> _applications = new List<ApplicationConfig>();
        private readonly List<TenantConfig> _tenants = new List<TenantConfig>();
        private readonly List<UserConfig> _users = new List<UserConfig>();
        private bool _folderRead;

        /// <summary>
        /// Reads the folder through configFolderFileHandler, or directly from the settings' folder
        /// when none is registered.
        /// </summary>
        public ConfigHandler(ConfigConverter configConverter, ConfigFolderFileHandlerSettings settings, IConfigFolderFileHandler configFolderFileHandler = null)
        {
            _configConverter = configConverter;
            _configFolderFileHandler = configFolderFileHandler ?? new NetCoreConfigFolderFileHandler(settings);
        }

        public void AddApplication(ApplicationConfig application)
        {
            EnsureFolderRead();
            _applications.RemoveAll(x => x.ApplicationId == application.ApplicationId);
            _applications.Add(application);
        }

        public void AddTenant(TenantConfig tenant)
        {
            EnsureFolderRead();
            _tenants.RemoveAll(x => x.TenantId == tenant.TenantId);
            _tenants.Add(tenant);
        }

        public void AddUser(UserConfig user)
        {
            EnsureFolderRead();
            _users.RemoveAll(x => x.UserId == user.UserId);
            _users.Add(user);
        }

        public IEnumerable<ApplicationConfig> GetAuthApplications()
        {
            EnsureFolderRead();
            return _applications.ToList();
        }

        public IEnumerable<TenantConfig> GetTenants()
        {
            EnsureFolderRead();
            return _tenants.ToList();
        }

        public IEnumerable<UserConfig> GetUsers()
        {
            EnsureFolderRead();
            return _users.ToList();
        }

        public ApplicationConfig GetAuthApplication(string applicationId)
        {
            return GetAuthApplications().FirstOrDefault(x => x.ApplicationId == applicationId);
        }

        public TenantConfig GetTenant(string tenantId)
        {
            return GetTenants().FirstOrDefault(x => x.TenantId == tenantId);
        }

        public UserConfig GetUser(string userId)
        {
            return GetUsers().FirstOrDefault(x => x.UserId == userId);
        }

        public RoleConfig GetRole(string roleId)
        {
            return GetAuthApplications().SelectMany(x => x.Roles).FirstOrDefault(x => x.RoleId == roleId);
        }

        public PolicyConfig GetPolicy(string policyName)
        {
            return GetAuthApplications().SelectMany(x => x.Policies).FirstOrDefault(x => x.Name == policyName);
        }

        public ComponentConfig GetComponent(string componentName)
        {
            return GetAuthApplications().SelectMany(x => x.ComponentConfigs).FirstOrDefault(x => x.Name == componentName);
        }

        public GroupConfig GetGroup(string groupId)
        {
            return GetTenants().SelectMany(x => x.Groups).FirstOrDefault(x => x.GroupId == groupId);
        }

        private void EnsureFolderRead()
        {
            if (_folderRead)
            {
                return;
            }

            _folderRead = true;
            foreach (var json in _configFolderFileHandler.ReadAllJsonData())
            {
                var file = _configConverter.Deserialize(json);
                _applications.AddRange(file.Applications.Where(x => x != null));
                _tenants.AddRange(file.Tenants.Where(x => x != null));
                _users.AddRange(file.Users.Where(x => x != null));
            }
        }
    }
}
