// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.CustomFields;

namespace PelveTix.Auth.Contract.ConfigEntities.Tenants
{
    /// <summary>
    /// A tenant with the custom fields and groups its configuration defines. Lists start empty.
    /// </summary>
    public class TenantConfig
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public string ApplicationName { get; set; }
        public List<CustomFieldConfig> CustomFields { get; set; } = new List<CustomFieldConfig>();
        public List<GroupConfig> Groups { get; set; } = new List<GroupConfig>();
    }

    /// <summary>
    /// A group of users within a tenant.
    /// </summary>
    public class GroupConfig
    {
        public string GroupId { get; set; }
        public string Name { get; set; }
    }
}
