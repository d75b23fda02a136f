/*
 * Joins a user to a role with both ids as ordered key columns; unlike the group and tenant links,
 * it sets no ForeignKey attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
	[Table("AuthUserRoles", Schema = "Base.Sync")]
	public class AuthUserRole
	{
		[Key]
		[Column(Order = 0)]
		public string AuthUserId { get; set; }

		public virtual AuthUser AuthUser { get; set; }

		[Key]
		[Column(Order = 1)]
		public string AuthRoleId { get; set; }

		public virtual AuthRole AuthRole { get; set; }
	}
}
