/*
 * Returns a custom field entity's id and name, both optional, on top of ReturnBaseModel.
 */
namespace PelveTix.Shared.Core.Models.CustomField
{
    public class GetCustomFieldEntityModel : ReturnBaseModel
    {
        public string? CustomFieldEntityId { get; set; } 
        public string? Name { get; set; }
    }
}
