// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A user as the auth contract lists it. Lists start empty.
    /// </summary>
    public class AuthSharedUserBaseModel
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsMultiTenant { get; set; }
        public List<string> UserNames { get; set; } = new List<string>();
        public List<AuthSharedUserRoleModel> Roles { get; set; } = new List<AuthSharedUserRoleModel>();
        public List<AuthSharedUserCustomFieldWithStringValueModel> CustomFieldWithStringValueModels { get; set; } = new List<AuthSharedUserCustomFieldWithStringValueModel>();
    }

    /// <summary>
    /// A user with everything the auth contract knows about it.
    /// </summary>
    public class AuthSharedUserFullModel : AuthSharedUserBaseModel
    {
        public bool IsActive { get; set; }
        public string HashedPassword { get; set; }
        public List<string> TenantIds { get; set; } = new List<string>();
        public List<AuthClaimModel> Claims { get; set; } = new List<AuthClaimModel>();
    }

    public class AuthSharedUserRoleModel
    {
        public string RoleId { get; set; }
        public string RoleName { get; set; }
    }

    /// <summary>
    /// A custom field value of a user, held as a string.
    /// </summary>
    public class AuthSharedUserCustomFieldWithStringValueModel
    {
        public string CustomFieldValueId { get; set; }
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public string TenantId { get; set; }
        public string Value { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
    }

    /// <summary>
    /// The accounts (user names) a user signs in with.
    /// </summary>
    public class AuthSharedUserAccountsModel
    {
        public string UserId { get; set; }
        public List<AuthSharedUserAccountModel> UserAccounts { get; set; } = new List<AuthSharedUserAccountModel>();
    }

    public class AuthSharedUserAccountModel
    {
        public string AccountId { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// A tenant of a user. ModifiedUtc is null when the auth server has no change date for it.
    /// </summary>
    public class AuthTenantModel
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime? ModifiedUtc { get; set; }
    }

    public class AuthRoleModel
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
    }
}
