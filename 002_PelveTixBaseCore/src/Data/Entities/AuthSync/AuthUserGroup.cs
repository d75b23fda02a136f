/*
 * Joins a user to a group: both string ids are key columns, ordered user first, and each names its
 * navigation property through ForeignKey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
	[Table("AuthUserGroups", Schema = "Base.Sync")]
	public class AuthUserGroup
	{
		[Key]
		[Column(Order = 0)]
		[ForeignKey("AuthUser")]
		public string AuthUserId { get; set; }

		public virtual AuthUser AuthUser { get; set; }

		[Key]
		[Column(Order = 1)]
		[ForeignKey("AuthGroup")]
		public string AuthGroupId { get; set; }

		public virtual AuthGroup AuthGroup { get; set; }
	}
}
