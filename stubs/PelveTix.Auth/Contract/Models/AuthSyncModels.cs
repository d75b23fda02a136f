// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A user as the auth server's sync returns it. Change dates are null when the server has none.
    /// </summary>
    public class AuthUserSyncModel
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public DateTime? ModifiedUtc { get; set; }
        public DateTime? DeletedUtc { get; set; }
        public AuthUserDetailModel Detail { get; set; }
        public List<AuthTenantModel> Tenants { get; set; }
        public List<AuthGroupListSyncModel> Groups { get; set; }
        public List<AuthRoleSyncModel> Roles { get; set; }
        public List<AuthCustomFieldValueSyncModel> CustomFieldValues { get; set; }
        public List<AuthAccountBaseModel> Accounts { get; set; }
    }

    public class AuthUserDetailModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string OtherEmail { get; set; }
        public string MainPhone { get; set; }
        public string WorkPhone { get; set; }
    }

    public class AuthGroupListSyncModel
    {
        public string GroupId { get; set; }
        public string Name { get; set; }
        public string TenantId { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime? ModifiedUtc { get; set; }
    }

    public class AuthRoleSyncModel
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
        public bool IsEntityRole { get; set; }
        public List<AuthRoleEntitySyncModel> RoleEntities { get; set; }
    }

    public class AuthRoleEntitySyncModel
    {
        public string Name { get; set; }
        public string EntityId { get; set; }
    }

    public class AuthCustomFieldValueSyncModel
    {
        public string CustomFieldId { get; set; }
        public string Value { get; set; }
        public string TenantId { get; set; }
    }

    public class AuthAccountBaseModel
    {
        public string AccountId { get; set; }
        public string Username { get; set; }
        public AccountType AccountType { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime? ModifiedUtc { get; set; }
    }

    public class AuthTenantSyncModel
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime? ModifiedUtc { get; set; }
        public DateTime? DeletedUtc { get; set; }
    }

    public class AuthGroupSyncModel
    {
        public string GroupId { get; set; }
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime? ModifiedUtc { get; set; }
        public DateTime? DeletedUtc { get; set; }
        public List<AuthCustomFieldValueSyncModel> CustomFieldValues { get; set; }
    }

    public class AuthApplicationSyncModel
    {
        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public string SystemUrl { get; set; }
        public string TenantId { get; set; }
        public List<AuthApplicationRoleSyncModel> Roles { get; set; }
        public List<string> RoleIds { get; set; }
    }

    public class AuthApplicationRoleSyncModel
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// An entity (a calendar, a project, ...) that a role is connected to.
    /// </summary>
    public class AuthRoleEntityAddUpdateModel
    {
        public string EntityId { get; set; }
        public string EntityName { get; set; }
        public string EntityType { get; set; }
    }
}
