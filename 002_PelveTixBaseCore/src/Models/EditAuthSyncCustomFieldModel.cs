/*
 * Carries a custom field identifier and its description.
 */
namespace PelveTix.Base.Core.Models
{
    public class EditAuthSyncCustomFieldModel
    {
        public string CustomFieldId { get; set; }
        public string Description { get; set; }
    }
}
