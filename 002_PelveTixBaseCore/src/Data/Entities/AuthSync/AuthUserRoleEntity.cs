/*
 * Ties a user and a role to one entity id per row, with its own integer key, so the same user and
 * role can repeat for different entities.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
	[Table("AuthUserRoleEntities", Schema = "Base.Sync")]
	public class AuthUserRoleEntity
	{
		[Key]
		public Int32 Id { get; set; }

		public String Name { get; set; }

		[Required]
		[MaxLength(128)]
		public string EntityId { get; set; }

		[ForeignKey("AuthUser")]
		public string AuthUserId { get; set; }

		public virtual AuthUser AuthUser { get; set; }

		[ForeignKey("AuthRole")]
		public string AuthRoleId { get; set; }

		public virtual AuthRole AuthRole { get; set; }
	}
}
