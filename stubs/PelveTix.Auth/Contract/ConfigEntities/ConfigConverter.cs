// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.ConfigEntities.Users;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// Converts the JSON of a config file to config entities. A config file holds any of
    /// the lists "Applications", "Tenants" and "Users".
    /// </summary>
    public class ConfigConverter
    {
        private readonly IAuthContractJsonConverter _jsonConverter;

        public ConfigConverter(IAuthContractJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
        }

        /// <summary>
        /// The entities of one file; lists the file leaves out are empty.
        /// </summary>
        public ConfigEntitiesFile Deserialize(string json)
        {
            var file = _jsonConverter.DeserializeObject<ConfigEntitiesFile>(json) ?? new ConfigEntitiesFile();
            file.Applications ??= new List<ApplicationConfig>();
            file.Tenants ??= new List<TenantConfig>();
            file.Users ??= new List<UserConfig>();
            return file;
        }
    }

    /// <summary>
    /// The content of one config file.
    /// </summary>
    public class ConfigEntitiesFile
    {
        public List<ApplicationConfig> Applications { get; set; } = new List<ApplicationConfig>();
        public List<TenantConfig> Tenants { get; set; } = new List<TenantConfig>();
        public List<UserConfig> Users { get; set; } = new List<UserConfig>();
    }
}
