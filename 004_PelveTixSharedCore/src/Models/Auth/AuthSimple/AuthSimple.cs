/*
 * Models for adding and updating a user in a simple username-and-password store. Both derive
 * unchanged from a base holding id, names, plain and optional hashed password, active flag, tenant
 * ids, roles and extra claims.
 */
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Shared.Core.Models.Auth.AuthSimple;

public class BaseAuthSimpleUserModel
{
    public BaseAuthSimpleUserModel()
    {
        // A new user starts active, with empty lists and no hashed password.
        IsActive = true;
        TenantIds = [];
        Roles = [];
        AdditionalClaims = [];
        HashedPassword = null;
    }
    public string UserId { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public string? HashedPassword { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }

    public bool IsActive { get; set; }
    public List<string> TenantIds { get; set; }
    public List<AuthSharedUserRoleModel> Roles { get; set; }
    public List<AuthClaimModel> AdditionalClaims { get; set; }

}

public class AddAuthSimpleUserModel : BaseAuthSimpleUserModel
{

}

public class UpdateAuthSimpleUserModel : BaseAuthSimpleUserModel
{
}
