/*
 * Carries a name and an optional custom field entity id; only the id is nullable.
 */
namespace PelveTix.Shared.Core.Models.CustomField
{
    public class AddCustomFieldEntityModel
    {
        public string? CustomFieldEntityId { get; set; }
        public string Name { get; set; }
    }
}
