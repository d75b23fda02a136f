/*
 * Holds the in-memory base data and the static user id counter, and checks username/password pairs
 * against stored accounts. Both user name and password match ignoring case. A match becomes an
 * AuthSharedUserModel carrying claims from the account, the role names, the role claims and an
 * "authmode" of "in_memory", each type/value pair only once.
 */
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Base.Core.Services.AuthInMemory;

public partial class AuthInMemoryUserService : IAuthInMemoryUserService, PelveTix.Shared.Core.Services.IAuthLocalUserService
{
    private readonly IAuthInMemoryAppBaseData _authInMemoryAppBaseData;
    /// <summary>
    /// Static, so every service instance draws ids from one sequence.
    /// </summary>
    private static int _userIdCounter;

    public AuthInMemoryUserService(IAuthInMemoryAppBaseData authInMemoryAppBaseData)
    {
        _authInMemoryAppBaseData = authInMemoryAppBaseData;
    }

    public Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password)
    {
        username ??= string.Empty;
        password ??= string.Empty;

        var foundUser = GetUserModelByUserNameAndPassword(username, password);
        if (foundUser is not null)
        {
            var foundAccount = foundUser.Accounts.First(x=>x.UserName.ToLower() == username.ToLower());
            var oneModel = GetByUserAndAccount(foundUser, foundAccount);

            return Tuple.Create(new ServiceStatus(username, true), oneModel);
        }
        // Unknown users and wrong passwords return the same false status with an empty model.
        return Tuple.Create(new ServiceStatus(username, false), new AuthSharedUserModel());
    }

    private AddUpdateAuthInMemoryUserModel? GetUserModelByUserName(string username)
    {
        username ??= string.Empty;

        foreach (var user in _authInMemoryAppBaseData.UsersGetAll())
        {
            // The first user with a matching account name, ignoring case, wins; later users with
            // the same name are never reached.
            if (user.Accounts.Any(x=>x.UserName.ToLower() == username.ToLower()))
            {
                return user;
            }
        }

        return null;
    }

    private AddUpdateAuthInMemoryUserModel? GetUserModelByUserNameAndPassword(string username, string password)
    {
        username ??= string.Empty;
        password ??= string.Empty;

        var foundUserModel = GetUserModelByUserName(username);

        if (foundUserModel is not null)
        {
            var testPasswordAccount = foundUserModel.Accounts.FirstOrDefault(x => x.UserName.ToLower() == username.ToLower());
            if (testPasswordAccount is not null)
            {
                // The stored TestPassword is compared ignoring case, so "Secret" matches "secret".
                if(testPasswordAccount.TestPassword.ToLower() == password.ToLower())
                {
                    return foundUserModel;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Claims are added in the order account claims, role names, role claims, authmode. A
    /// type/value pair already present from an earlier source is not added again.
    /// </summary>
    private AuthSharedUserModel GetByUserAndAccount(AddUpdateAuthInMemoryUserModel user,
        AddUpdateAuthInMemoryUserAccountModel account)
    {
        // Shared user model
        var sharedUserModel = new AuthSharedUserModel
        {
            UserId = user.UserId,
            DisplayName = user.DisplayName,
            FirstName = user.FirstName,
            LastName = user.LastName
        };

        // Account claims
        foreach (var claim in account.UserClaims)
        {
            AddClaim(sharedUserModel.Claims, claim.Type, claim.Value);
        }

        // Claims from user role
        foreach (var role in user.Roles)
        {
            // Each role becomes a claim of type "role" whose value is the role name.
            AddClaim(sharedUserModel.Claims, "role", role.Name);
        }
        // Claims from user role claims
        foreach (var claim in user.RoleClaims)
        {
            AddClaim(sharedUserModel.Claims, claim.Type, claim.Value);
        }

        // Session Specific (Common)
        var issuedUtc = DateTime.UtcNow;

        AddClaim(sharedUserModel.Claims, "authmode", "in_memory");
        return sharedUserModel;
    }

    private void AddClaim(List<AuthClaimModel> claims, string type, string value)
    {
        // The duplicate check runs on the raw value, and a null value is then stored as an empty
        // string.
        if (!claims.Any(x => x.Type == type && x.Value == value))
        {
            value ??= string.Empty;

            var claim = new AuthClaimModel(type, value);
            claims.Add(claim);
        }
    }
}
