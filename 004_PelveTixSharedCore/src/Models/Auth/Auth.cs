/*
 * Plain models for users, roles, groups, tenants, accounts and custom-field values passed between
 * services. The sync model extends ChangeEntity with a user's contact fields and lists of roles,
 * groups and tenants. The add/update model carries similar user data plus custom-field values,
 * accounts, a modified time and an optional deleted time. AuthSharedUserModel adds a claim list to
 * a base user model and decides whether a sign-in may be tried.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Data;

namespace PelveTix.Shared.Core.Models.Auth;

public class AuthSharedGroupModel
{
    public string GroupId { get; set; }
    public string Name { get; set; }
    public string TenantId { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

public class AuthSharedRoleModel
{
    public AuthSharedRoleModel()
    {
        // RoleEntities starts empty, so it can be enumerated without a null check.
        RoleEntities = new();
    }
    public string RoleId { get; set; }
    public string Name { get; set; }
    public bool IsEntityRole { get; set; }
    public List<AuthSharedRoleEntityModel> RoleEntities { get; set; }
}

public class AuthSharedRoleEntityModel
{
    public string Name { get; set; }
    public string EntityId { get; set; }
}

public class AuthSharedTenantModel
{
    public string TenantId { get; set; }
    public string Name { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

public class AuthSharedUserModel : AuthSharedUserBaseModel
{
    public AuthSharedUserModel()
    {
        // Claims starts empty, so IsValidToTryLogin fails only for a null or empty UserId or a
        // Claims list explicitly set to null; an empty claim list still passes.
        Claims = []
            ;
    }
    public List<AuthClaimModel> Claims { get; set; }

    /// <summary>
    /// A sign-in needs the user's id (its "userid" claim) and its claim list; a user the account
    /// service returned without them cannot sign in.
    /// </summary>
    public bool IsValidToTryLogin => !string.IsNullOrEmpty(UserId) && Claims != null;
}

public class AuthSharedUserSyncAccountModel
{
    public string AccountId { get; set; }
    public string UserName { get; set; }
    public AccountType AccountType { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

/// <summary>
/// Its three constructors mirror those of Exception: no arguments, a message, and a message with an
/// inner exception.
/// </summary>
public class NotValidUserToLoginException : Exception
{
    public NotValidUserToLoginException()
    {

    }
    public NotValidUserToLoginException(string message) : base(message)
    {

    }
    public NotValidUserToLoginException(string message, Exception inner) : base(message, inner)
    {

    }
}

/// <summary>
/// Roles here holds AuthSharedUserRoleModel items, while the add/update model uses
/// AuthSharedRoleModel.
/// </summary>
public class AuthSharedUserSyncModel : ChangeEntity
{
    public AuthSharedUserSyncModel()
    {
        Roles = [];
        Groups = [];
        Tenants = [];
    }
    public string UserId { get; set; }
    public string DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string MainPhone { get; set; }
    public string OtherEmail { get; set; }
    public string WorkPhone { get; set; }
    public List<AuthSharedUserRoleModel> Roles { get; set; }
    public List<AuthSharedGroupModel> Groups { get; set; }
    public List<AuthSharedTenantModel> Tenants { get; set; }
}

public class AuthSharedAddUpdateUserModel
{
    /// <summary>
    /// Tenants, Roles, Groups and CustomFieldValues start empty; Accounts is not set here and stays
    /// null until assigned.
    /// </summary>
    public AuthSharedAddUpdateUserModel()
    {
        Tenants = [];
        Roles = [];
        Groups = [];
        CustomFieldValues = [];
    }
    public string UserId { get; set; }
    public string DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string? MainPhone { get; set; }
    public string? WorkPhone { get; set; }
    public string Email { get; set; }
    public string? OtherEmail { get; set; }
    public DateTime ModifiedUtc { get; set; }
    public DateTime? DeletedUtc { get; set; }
    public List<AuthSharedTenantModel> Tenants { get; set; }
    public List<AuthSharedRoleModel> Roles { get; set; }
    public List<AuthSharedGroupModel> Groups { get; set; }
    public List<AuthSharedCustomFieldValueModel> CustomFieldValues { get; set; }
    public List<AuthSharedUserSyncAccountModel> Accounts { get; set; }
}

public class AuthSharedCustomFieldValueModel
{
    public string CustomFieldId { get; set; }
    public string Value { get; set; }
    public string? TenantId { get; set; }
}

public class AuthSharedEmbeddedUserModel
{
    public AuthSharedEmbeddedUserModel()
    {
        // All three strings start as empty strings, so a fresh instance never holds null for them.
        TenantId = string.Empty;
        UserId = string.Empty;
        Token = string.Empty;
    }
    public string TenantId { get; set; }
    public string UserId { get; set; }
    public string Token { get; set; }
}
