/*
 * Links a custom field entity id to an entity id under a relation name, all optional.
 */
namespace PelveTix.Shared.Core.Models.CustomField
{
    public class CustomFieldRelationModel
    {
        public string? CustomFieldEntityId { get; set; }
        public string? EntityId { get; set; }
        public string? RelationName { get; set; }
    }
}
