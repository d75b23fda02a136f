/*
 * Maps one synced custom field value in the Base.Sync schema. It holds a string Value for
 * CustomFieldId on the entity EntityId, with TenantId as a plain column and an int Id key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
    [Table("AuthCustomFieldValues", Schema = "Base.Sync")]
    public class AuthCustomFieldValue
    {
        [Key]
        public int Id { get; set; }
        public string EntityId { get; set; }
        public string CustomFieldId { get; set; }
        public string Value { get; set; }
        public AuthCustomFieldEntity CustomFieldEntity { get; set; }
        public string TenantId { get; set; }
    }
}
