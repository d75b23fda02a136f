/*
 * Holds a custom field id with its description, keyed by CustomFieldId.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
    public class AuthSyncCustomField
    {
        [Key]
        public string CustomFieldId { get; set; }
        public string Description { get; set; }
    }
}
