/*
 * Joins a user to a tenant: AuthUserId and AuthTenantId are ordered key columns, each linked to
 * its navigation property by ForeignKey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
	[Table("AuthUserTenants", Schema = "Base.Sync")]
	public class AuthUserTenant
	{
		[Key]
		[Column(Order = 0)]
		[ForeignKey("AuthUser")]
		public string AuthUserId { get; set; }

		public virtual AuthUser AuthUser { get; set; }

		[Key]
		[Column(Order = 1)]
		[ForeignKey("AuthTenant")]
		public string AuthTenantId { get; set; }

		public virtual AuthTenant AuthTenant { get; set; }
	}
}
