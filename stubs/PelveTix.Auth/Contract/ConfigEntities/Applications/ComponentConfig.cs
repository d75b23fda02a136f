// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// A component of a module that roles belong to.
    /// </summary>
    public class ComponentConfig
    {
        public string ComponentId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double SortOrder { get; set; }
        public ComponentType ComponentType { get; set; }
        public string ModuleName { get; set; }
    }

    public enum ComponentType
    {
        Core = 0,
    }
}
