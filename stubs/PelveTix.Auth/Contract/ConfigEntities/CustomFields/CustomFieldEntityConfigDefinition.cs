// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.ConfigEntities.CustomFields
{
    /// <summary>
    /// A kind of entity (user, group, ...) that custom fields can be attached to.
    /// </summary>
    public class CustomFieldEntityConfigDefinition
    {
        public string CustomFieldEntityDefinitionId { get; set; }
        public string Name { get; set; }
    }
}
