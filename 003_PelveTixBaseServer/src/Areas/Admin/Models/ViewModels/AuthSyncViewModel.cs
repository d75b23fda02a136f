using System;
using System.Collections.Generic;
using PelveTix.Base.Core.Data.Entities.AuthSync;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    /// <summary>
    /// The auth sync copy tables as a tree: tenants with their applications, roles, groups and
    /// custom field values, and users with their tenants, groups, roles and role entities.
    /// </summary>
    public class AuthSyncViewModel
    {
        public List<AuthSyncTenantModel> Tenants { get; set; } = new List<AuthSyncTenantModel>();
        /// <summary>
        /// The fields the sync may pull, kept apart from the values held under each tenant's
        /// CustomFieldValues.
        /// </summary>
        public List<AuthSyncCustomFieldModel> AllowedCustomFields { get; set; } = new List<AuthSyncCustomFieldModel>();
        public List<AuthSyncAllowedTenantModel> AllowedTenants { get; set; } = new List<AuthSyncAllowedTenantModel>();
        public List<AuthSyncUserModel> Users { get; set; } = new List<AuthSyncUserModel>();
    }

    /// <summary>
    /// Only an id and a description; an allowed tenant has no sync timestamps here.
    /// </summary>
    public class AuthSyncAllowedTenantModel
    {
        public string TenantId { get; set; }
        public string Description { get; set; }
    }

    public class AuthSyncCustomFieldModel
    {
        public string CustomFieldId { get; set; }
        public string Description { get; set; }
    }

    public class AuthSyncTenantModel
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime ModifiedUtc { get; set; }
        /// <summary>
        /// DeletedUtc is nullable and ModifiedUtc is not, so only the deletion time may be missing.
        /// </summary>
        public DateTime? DeletedUtc { get; set; }
        public List<AuthSyncApplicationModel> Applications { get; set; } = new List<AuthSyncApplicationModel>();
        public List<AuthSyncGroupModel> Groups { get; set; } = new List<AuthSyncGroupModel>();
        public List<AuthCustomFieldValueModel> CustomFieldValues { get; set; } = new List<AuthCustomFieldValueModel>();
    }

    public class AuthSyncApplicationModel
    {
        /// <summary>
        /// Repeats the parent tenant's id, so an application can be matched to its tenant outside
        /// the tree.
        /// </summary>
        public string TenantId { get; set; }
        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public string SystemUrl { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public List<AuthSyncRoleModel> Roles { get; set; } = new List<AuthSyncRoleModel>();
    }

    public class AuthSyncRoleModel
    {
        public string RoleId { get; set; }
        /// <summary>
        /// Links the role to its parent application, as TenantId does for applications.
        /// </summary>
        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public bool IsEntityRole { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }

    public class AuthSyncGroupModel
    {
        public string GroupId { get; set; }
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }

    /// <summary>
    /// A synced custom field value with the entity it belongs to.
    /// </summary>
    public class AuthCustomFieldValueModel
    {
        public string TenantId { get; set; }
        public string CustomFieldId { get; set; }
        /// <summary>
        /// CustomFieldEntity gives the kind of entity, and EntityId gives which one of that kind
        /// holds the value.
        /// </summary>
        public AuthCustomFieldEntity CustomFieldEntity { get; set; }
        public string EntityId { get; set; }
        public string Value { get; set; }
    }

    public class AuthSyncUserModel
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public DateTime ModifiedUtc { get; set; }
        /// <summary>
        /// Nullable as on the tenant; ModifiedUtc is always present.
        /// </summary>
        public DateTime? DeletedUtc { get; set; }
        public List<AuthSyncUserTenantModel> Tenants { get; set; } = new List<AuthSyncUserTenantModel>();
        public List<AuthSyncUserGroupModel> Groups { get; set; } = new List<AuthSyncUserGroupModel>();
        public List<AuthSyncUserRoleModel> Roles { get; set; } = new List<AuthSyncUserRoleModel>();
    }

    /// <summary>
    /// The user link rows hold only the two ids; a name must be taken from the matching tenant,
    /// group or role model.
    /// </summary>
    public class AuthSyncUserTenantModel
    {
        public string TenantId { get; set; }
        public string UserId { get; set; }
    }

    public class AuthSyncUserGroupModel
    {
        public string GroupId { get; set; }
        public string UserId { get; set; }
    }

    public class AuthSyncUserRoleModel
    {
        public string RoleId { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Starts empty; it lists the entities the user holds this role for.
        /// </summary>
        public List<AuthSyncUserRoleEntityModel> Entities { get; set; } = new List<AuthSyncUserRoleEntityModel>();
    }

    /// <summary>
    /// Only an id and a name, with no tenant or timestamp.
    /// </summary>
    public class AuthSyncUserRoleEntityModel
    {
        public string EntityId { get; set; }
        public string Name { get; set; }
    }
}
