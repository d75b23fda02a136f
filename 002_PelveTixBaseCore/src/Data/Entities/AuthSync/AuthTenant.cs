/*
 * Maps a synced tenant in the Base.Sync schema, keyed by TenantId, with created, modified and
 * nullable deleted times; AuthUserTenants holds its links to users.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
    [Table("AuthTenants", Schema = "Base.Sync")]
    public class AuthTenant
    {
        [Key]
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public DateTime? DeletedUtc { get; set; }

        public virtual ICollection<AuthUserTenant> AuthUserTenants { get; set; }
    }
}
