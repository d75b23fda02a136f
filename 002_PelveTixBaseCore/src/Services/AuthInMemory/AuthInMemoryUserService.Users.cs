/*
 * Handles the user side of the in-memory user service: listing and counting users per tenant,
 * registering users, and looking up accounts and credentials, all read from the shared in-memory
 * base data. A user's tenants come from the "tid" claims on its accounts. RegisterUser first
 * validates the model, then builds an AddUpdate model with a generated id, lets the base data add
 * its default behaviour, and finally adds the user, turning any failure into error strings.
 * Credential lookup reuses the private name-matching and claim-building helpers of the class's
 * other part.
 */
using System.Linq;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Base.Core.Services.AuthInMemory;

public partial class AuthInMemoryUserService
{
    /// <summary>
    /// Returns only users whose accounts carry a "tid" claim equal to tenantId. Tenant ids are
    /// gathered per user without duplicates, so IsMultiTenant means two or more distinct tenants.
    /// For example, accounts with tids "A", "A" and "B" give the list [A, B], a count of 2, and
    /// IsMultiTenant true.
    /// </summary>
    public List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
    {
        var returnList = new List<AuthSharedUserBaseModel>();

        foreach (var inMemoryUser in _authInMemoryAppBaseData.UsersGetAll())
        {
            var userTenantClaims = new List<string>();

            // Users whose Accounts is null or empty collect no tenants and are never returned.
            if (inMemoryUser.Accounts is {Count: > 0})
            {
                foreach (var inMemoryUserAccount in inMemoryUser.Accounts)
                {
                    if (inMemoryUserAccount.UserClaims is not null)
                    {
                        foreach (var userTenantClaim in inMemoryUserAccount.UserClaims
                                     .Where(x => x.Type == "tid").ToList())
                        {
                            if(!userTenantClaims.Any(x => x == userTenantClaim.Value))
                            {
                                userTenantClaims.Add(userTenantClaim.Value);
                            }
                        }
                    }
                }
            }
            if(userTenantClaims.Any(x=>x == tenantId))
            {
                // Only the custom field values stamped with the requested tenant are copied.
                // CustomFieldWithStringValueModels and Roles are read without null checks.
                var customFieldWithStringValueModels = inMemoryUser.CustomFieldWithStringValueModels
                    .Where(x => x.TenantId == tenantId).ToList();

                var roles = inMemoryUser.Roles.Select(r => new AuthSharedUserRoleModel()
                {
                    RoleId = r.Id,
                    RoleName = r.Name,
                }).ToList();

                var aModel = new AuthSharedUserBaseModel()
                {
                    UserId = inMemoryUser.UserId,
                    FirstName = inMemoryUser.FirstName,
                    LastName = inMemoryUser.LastName,
                    DisplayName = inMemoryUser.DisplayName,
                    CustomFieldWithStringValueModels = customFieldWithStringValueModels,
                    IsMultiTenant = userTenantClaims.Count > 1,
                    Roles = roles
                };

                returnList.Add(aModel);
            }
        }

        return returnList;
    }

    /// <summary>
    /// With a tenant id, this counts that tenant's users through GetAllActiveUsers. With null or
    /// empty, it counts every stored user, whatever their tenant claims.
    /// </summary>
    public int GetAllActiveUsersCount(string? tenantId = null)
    {
        if (!string.IsNullOrEmpty(tenantId))
        {
            return GetAllActiveUsers(tenantId).Count;
        }

        return _authInMemoryAppBaseData.UsersGetAll().Count;
    }

    public List<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
    {
        var customFields = _authInMemoryAppBaseData.UserCustomFieldsGetAll(tenantId);
        return customFields;
    }

    /// <summary>
    /// The counter is static, so the sequence is shared by all instances. It is padded to at least
    /// four digits: value 7 gives "USR0007" and 12345 gives "USR12345".
    /// </summary>
    public string GetUniqueUserId()
    {
        _userIdCounter++;
        return $"USR{_userIdCounter:D4}";
    }

    public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
    {
        var returnModel = new RegisterUserReturnModel();
        var allUsers = _authInMemoryAppBaseData.UsersGetAll();

        // A null model returns at once. The checks after it add up, so the caller gets every
        // problem in one response.
        if (registerUser is null)
        {
            returnModel.Errors.Add("Model is empty!");
            return returnModel;
        }

        if (string.IsNullOrEmpty(registerUser.DisplayName))
        {
            returnModel.Errors.Add("Display name is empty!");
        }

        if (string.IsNullOrEmpty(registerUser.UserName))
        {
            returnModel.Errors.Add("User name is empty!");
        }

        if (string.IsNullOrEmpty(registerUser.FirstName))
        {
            returnModel.Errors.Add("First name is empty!");
        }

        // Display names are compared with ordinal, case-sensitive Equals, while user names below
        // are compared ignoring case. "Admin" and "admin" can both be display names, but not both
        // user names.
        if (allUsers.Any(x => x.DisplayName.Equals(registerUser.DisplayName)))
        {
            returnModel.Errors.Add($"User with display name: '{registerUser.DisplayName}' already exist!");
        }

        foreach (var inMemoryUser in allUsers)
        {
            foreach (var inMemoryUserAccount in inMemoryUser.Accounts)
            {
                if (inMemoryUserAccount.UserName.Equals(registerUser.UserName, StringComparison.OrdinalIgnoreCase))
                {
                    // One error is added for each existing account whose name matches.
                    returnModel.Errors.Add($"UserName exist!");
                }
            }
        }

        // Rejected registrations return here, before GetUniqueUserId, so they do not advance the
        // id counter.
        if (returnModel.Errors.Any())
        {
            return returnModel;
        }

        // The same suffix builds both the user id and the account id, which differ only in their
        // entity type.
        var userUnique = GetUniqueUserId();

        var addUpdateAuthInMemoryUserModel = new AddUpdateAuthInMemoryUserModel()
        {
            UserId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.Base, ConfigEntityType.AuthUser, userUnique),
            DisplayName = registerUser.DisplayName,
            FirstName = registerUser.FirstName,
            LastName = registerUser.LastName,
            AccountType = registerUser.AccountType,
            TenantId = registerUser.TenantId,
            Accounts =
            {
                new AddUpdateAuthInMemoryUserAccountModel()
                {
                    AccountId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.Base, ConfigEntityType.AuthUserAccount, userUnique),
                    UserName = registerUser.UserName,
                    TestPassword = registerUser.Password
                }
            }
        };

        if (registerUser.Roles is not null)
        {
            foreach (var role in registerUser.Roles)
            {
                var xRoleModel = new AddUpdateAuthInMemoryRoleModel()
                {
                    Id = role.RoleId,
                    Name = role.Name
                };
                addUpdateAuthInMemoryUserModel.Roles.Add(xRoleModel);
            }
        }

        // Only claims of type "activity" are kept as role claims, without duplicates. Claims
        // [activity:X, activity:X, tid:T] yield one activity:X, and the tid claim is dropped here.
        if (registerUser.Claims is not null)
        {
            foreach (var claim in registerUser.Claims)
            {
                if (!addUpdateAuthInMemoryUserModel.RoleClaims.Any(x =>
                        x.Type == claim.Type && x.Value == claim.Value))
                {
                    var xClaim = new AddUpdateAuthInMemoryClaimModel()
                    {
                        Type = claim.Type,
                        Value = claim.Value
                    };
                    var activity = "activity";
                    if (claim.Type == activity)
                    {
                        addUpdateAuthInMemoryUserModel.RoleClaims.Add(xClaim);
                    }
                }
            }
        }

        // Each custom field value takes the registration's tenant id and the default DataType.
        if (registerUser.CustomFieldValues is not null)
        {
            foreach (var customFieldValue in registerUser.CustomFieldValues)
            {
                var aCfv = new AuthSharedUserCustomFieldWithStringValueModel()
                {
                    CustomFieldValueId = customFieldValue.CustomFieldValueId,
                    CustomFieldId = customFieldValue.CustomFieldId,
                    CustomFieldEntityId = customFieldValue.CustomFieldEntityId,
                    Value = customFieldValue.StringValue,
                    DataType = default,
                    TenantId = registerUser.TenantId
                };

                addUpdateAuthInMemoryUserModel.CustomFieldWithStringValueModels.Add(aCfv);
            }
        }
        
        // The account's tenant claim comes from the registration's tenant; only without one does
        // AddBaseBehaviourToUser give it the test tenant.
        if (!string.IsNullOrEmpty(registerUser.TenantId))
        {
            addUpdateAuthInMemoryUserModel.Accounts[0].UserClaims.Add(new AddUpdateAuthInMemoryClaimModel { Type = "tid", Value = registerUser.TenantId });
        }

        // This runs before UserAdd, so whatever it adds to the model is part of the stored user.
        _authInMemoryAppBaseData.AddBaseBehaviourToUser(addUpdateAuthInMemoryUserModel);

        // A validation failure reports its message plus each error key, and any other exception
        // reports only its message. IsSuccess stays false in both cases, and the id counter has
        // already advanced.
        try
        {
            _authInMemoryAppBaseData.UserAdd(addUpdateAuthInMemoryUserModel);
        }
        catch (CustomValidationException ex)
        {
            returnModel.Errors.Add($"UserAdd failed! Error: {ex.Message}");

            foreach (var errorKey in ex.ErrorKeys)
            {
                returnModel.Errors.Add(errorKey);
            }

            return returnModel;
        }
        catch (Exception e)
        {
            returnModel.Errors.Add($"UserAdd failed! Error: {e.Message}");
            return returnModel;
        }

        returnModel.IsSuccess = true;

        return returnModel;
    }

    public Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId)
    {
        // The user id must match exactly. An unknown id gives a false status and an empty accounts
        // model.
        var foundUser = _authInMemoryAppBaseData.UsersGetAll().FirstOrDefault(x => x.UserId == userId);
        if (foundUser is not null)
        {
            var returnModel = new AuthSharedUserAccountsModel
            {
                UserId = userId,
            };
            foreach (var addUpdateAuthInMemoryUserAccountModel in foundUser.Accounts)
            {
                var aModel = new AuthSharedUserAccountModel
                {
                    AccountId = addUpdateAuthInMemoryUserAccountModel.AccountId,
                    UserName = addUpdateAuthInMemoryUserAccountModel.UserName,
                };

                returnModel.UserAccounts.Add(aModel);
            }
            return Tuple.Create(new ServiceStatus(userId, true), returnModel);
        }

        return Tuple.Create(new ServiceStatus(userId, false), new AuthSharedUserAccountsModel());
    }

    public Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username)
    {
        // A null username becomes empty so the lowercase comparisons below cannot throw.
        username ??= string.Empty;

        var foundUser = GetUserModelByUserName(username);
        if (foundUser is not null)
        {
            // First cannot fail here, because GetUserModelByUserName returned this user for an
            // account matching the same lowercased name.
            var foundAccount = foundUser.Accounts.First(x=>x.UserName.ToLower() == username.ToLower());
            var oneModel = GetByUserAndAccount(foundUser, foundAccount);

            return Tuple.Create(new ServiceStatus(username, true), oneModel);
        }
        return Tuple.Create(new ServiceStatus(username, false), new AuthSharedUserModel());
    }
}
