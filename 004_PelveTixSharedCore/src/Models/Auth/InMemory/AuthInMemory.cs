/*
 * Describes users, accounts, roles, claims, activities and tenants to load into an in-memory auth
 * store. A user holds its accounts, each with a user name, test password and its own claims, plus
 * roles, role claims and custom-field values. Activities are tied to roles through a model holding
 * one activity id and a list of role ids. Several models override ToString to print one "Name:
 * value" line per field.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.Auth.InMemory;

public class AddUpdateAuthInMemoryUserModel
{
    public AddUpdateAuthInMemoryUserModel()
    {
        Accounts = [];
        RoleClaims = [];
        Roles = [];
        CustomFieldWithStringValueModels = [];
        // A new user is a regular account with every list empty and EmailConfirmed false.
        AccountType = AccountType.Regular;
    }
    public string UserId { get; set; }
    public string DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public List<AddUpdateAuthInMemoryUserAccountModel> Accounts { get; set; }

    public List<AddUpdateAuthInMemoryRoleModel> Roles { get; set; }

    public List<AddUpdateAuthInMemoryClaimModel> RoleClaims { get; set; } // these role claims will be automatically give to the user
    public List<AuthSharedUserCustomFieldWithStringValueModel> CustomFieldWithStringValueModels { get; set; }
    public AccountType AccountType { get; set; }

    /// <summary>
    /// The tenant a self-registered user signed up to; null for the defined test users.
    /// </summary>
    public string TenantId { get; set; }
    public bool EmailConfirmed { get; set; }
}

public class AddUpdateAuthInMemoryUserCustomFieldModel
{
    public AddUpdateAuthInMemoryUserCustomFieldModel()
    {
        // CustomFieldModel starts as a new instance, so it is not null on a fresh object.
        CustomFieldModel = new();
    }
    public string TenantId { get; set; }
    public AuthCustomFieldModel CustomFieldModel { get; set; }
}

public class AddUpdateAuthInMemoryUserAccountModel
{
    public AddUpdateAuthInMemoryUserAccountModel()
    {
        UserClaims = [];
    }
    public string AccountId { get; set; }
    public string UserName { get; set; }
    public string TestPassword { get; set; } // Only used when hashed password is not used, And we are using Simple Tokens.

    public List<AddUpdateAuthInMemoryClaimModel> UserClaims { get; set; }  // these user claims are for edge case exceptions
}

public class AddUpdateAuthInMemoryClaimModel
{
    public string Type { get; set; }
    public string Value { get; set; }
    public override string ToString()
    {
        // Each line ends with Environment.NewLine; for Type "role" and Value "admin" it gives
        // "Type: role", a newline, "Value: admin" and a trailing newline.
        return $"{string.Empty}Type: {Type}{Environment.NewLine}" +
            $"Value: {Value}{Environment.NewLine}";
    }
}

public class AddUpdateAuthInMemoryActivityModel
{
    public string Id { get; set; }
    public int SortOrder { get; set; }
    public string Name { get; set; }
    public string ClaimValue { get; set; }
    public bool Active { get; set; }
    public string Description { get; set; }
    public override string ToString()
    {
        // Prints Description before ClaimValue and Active, not in declaration order.
        return $"{string.Empty}Id: {Id}{Environment.NewLine}" +
            $"SortOrder: {SortOrder}{Environment.NewLine}" +
            $"Name: {Name}{Environment.NewLine}" +
            $"Description: {Description}{Environment.NewLine}" +
            $"ClaimValue: {ClaimValue}{Environment.NewLine}" +
            $"Active: {Active}{Environment.NewLine}";
    }
}

public class AddUpdateAuthInMemoryActivityRolesModel
{
    public AddUpdateAuthInMemoryActivityRolesModel(string activityId, string[] roleIds)
    {
        ActivityId = activityId;

        // ToList copies the array, so later changes to the passed array do not reach RoleIds; a
        // null array throws ArgumentNullException.
        RoleIds = roleIds.ToList();
    }
    public string ActivityId { get; set; }

    public List<string> RoleIds { get; set; }
}

public class AddUpdateAuthInMemoryRoleModel
{
    public string Id { get; set; }
    public string Name { get; set; }
    public override string ToString()
    {
        // Prints Id then Name, each on its own line ending with a newline.
        return $"{string.Empty}Id: {Id}{Environment.NewLine}" +
            $"Name: {Name}{Environment.NewLine}";
    }
}

public class AddUpdateAuthInMemoryTenantModel
{
    public string Id { get; set; }
    public string Name { get; set; }
}
