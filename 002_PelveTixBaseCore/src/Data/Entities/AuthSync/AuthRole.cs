/*
 * Maps a synced role in the Base.Sync schema that belongs to one AuthApplication and is referenced
 * by user-role and user-role-entity rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
    [Table("AuthRoles", Schema = "Base.Sync")]
    public class AuthRole
    {
        [Key]
        public string RoleId { get; set; }
        public string Name { get; set; }
        public bool IsEntityRole { get; set; }
        public DateTime? DeletedUtc { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }

        public string ApplicationId { get; set; }
        public string ApplicationTenantId { get; set; }
        /// <summary>
        /// The two names must stay in this order to match AuthApplication's key order,
        /// ApplicationId then TenantId.
        /// </summary>
        [ForeignKey(nameof(ApplicationId) + ", " + nameof(ApplicationTenantId))]
        public virtual AuthApplication AuthApplication { get; set; }
        public virtual ICollection<AuthUserRole> AuthUserRoles { get; set; }
        public virtual ICollection<AuthUserRoleEntity> AuthUserRoleEntities { get; set; }

    }
}
