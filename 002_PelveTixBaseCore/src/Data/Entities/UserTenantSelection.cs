/*
 * Stores a tenant-scoped row that pairs a user id with a tenant name and a SecretData string,
 * keyed by a string id.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    public class UserTenantSelection: BaseEntity
    {
        public UserTenantSelection(string tenantId) : base(tenantId)
        {
        }
        [Key]
        public string UserTenantSelectionId { get; set; }
        public string UserId { get; set; }
        public string TenantName { get; set; }
        public string SecretData { get; set; }
    }
}
