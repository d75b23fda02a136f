/*
 * Maps a synced application in the Base.Sync schema, with its AuthRoles, created and modified
 * times and a nullable DeletedUtc.
 */
using PelveTix.Shared.Core.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
    [Table("AuthApplications", Schema = "Base.Sync")]
    public class AuthApplication
    {
        /// <summary>
        /// ApplicationId and TenantId both carry [Key], in that column order, so an AuthRole must
        /// reference both to point at one row.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public string ApplicationId { get; set; }
        [Key]
        [Column(Order = 1)]
        public string TenantId { get; set; }
        public string Name { get; set; }
        public string SystemUrl { get; set; }
        public DateTime? DeletedUtc { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public virtual ICollection<AuthRole> AuthRoles { get; set; }
    }
}
