/*
 * Maps a synced group in the Base.Sync schema, keyed by GroupId and given its tenant through the
 * base constructor; AuthUserGroups holds its membership rows.
 */
using PelveTix.Shared.Core.Data;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
    [Table("AuthGroups", Schema = "Base.Sync")]
    public class AuthGroup: BaseEntity
    {
        public AuthGroup(string tenantId) : base(tenantId)
        {
        }
        [Key]
        public string GroupId { get; set; }
        public string Name { get; set; }
        public virtual ICollection<AuthUserGroup> AuthUserGroups { get; set; }
    }
}
