/*
 * Maps a user row of the AuthUsers table in the Base.Sync schema, keyed by a string UserId, with
 * collections linking it to tenants, roles, role entities and groups. GDPR attributes label the
 * class and each personal field so that data can be categorized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using PelveTix.Shared.Core.Gdpr;

namespace PelveTix.Base.Core.Data.Entities.AuthSync
{
	[Table("AuthUsers", Schema = "Base.Sync")]
	[GdprPersonCategory(Name = "Auth User", Description = "User account information retrieved from the Auth portal (if used). These details are required for the user to be able to log in to the application.")]
	public class AuthUser
	{
		[Key]
		public string UserId { get; set; }

		[GdprPersonalDataCategory(Name = "Display Name")]
		public string DisplayName { get; set; }

		[GdprPersonalDataCategory(Name = "First Name")]
		public string FirstName { get; set; }

		[GdprPersonalDataCategory(Name = "Last Name")]
		public string LastName { get; set; }

		[GdprPersonalDataCategory(Name = "Main phone")]
		public string MainPhone { get; set; }

		[GdprPersonalDataCategory(Name = "Work phone")]
		public string WorkPhone { get; set; }

		[GdprPersonalDataCategory(Name = "Other email")]
		public string OtherEmail { get; set; }

		[GdprPersonalDataCategory(Name = "Email")]
		public string Email { get; set; }

		/// <summary>
		/// DeletedUtc is nullable, while the created and modified times are non-nullable values
		/// that must be set.
		/// </summary>
		public DateTime? DeletedUtc { get; set; }
		public DateTime CreatedUtc { get; set; }
		public DateTime ModifiedUtc { get; set; }

		/// <summary>
		/// The navigation collections are virtual, which lets EF Core lazy-loading proxies fill
		/// them if that is enabled.
		/// </summary>
		public virtual ICollection<AuthUserTenant> AuthUserTenants { get; set; }
		public virtual ICollection<AuthUserRole> AuthUserRoles { get; set; }
		public virtual ICollection<AuthUserRoleEntity> AuthUserRoleEntities { get; set; }
		public virtual ICollection<AuthUserGroup> AuthUserGroups { get; set; }
	}
}
