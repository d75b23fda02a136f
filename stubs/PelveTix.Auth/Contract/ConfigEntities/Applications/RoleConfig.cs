// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// A role of an application. Policies match roles by their Name.
    /// </summary>
    public class RoleConfig
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public ComponentConfig ComponentConfig { get; set; }
    }
}
