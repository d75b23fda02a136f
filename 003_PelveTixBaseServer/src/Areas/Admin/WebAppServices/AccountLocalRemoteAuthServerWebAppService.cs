/*
 * Implements the account service interface by forwarding credential checks, user lookups, account
 * lists, custom fields and registration to an injected remote user service. Beyond that service,
 * the only state it uses is an injected cache for active-user lists, which it reads before the
 * remote call and fills afterwards. Validating credentials takes two remote calls in order: the
 * credential check first, then a user-info fetch only when that check succeeds.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Base.Server.Areas.Admin.Code.Services;
using PelveTix.Base.Server.Authorization;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Server.Services;
using System;
using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// Remote auth server service
/// </summary>
public class AccountLocalRemoteAuthServerWebAppService : IAccountWebAppService
{
    private IAuthLocalRemoteUserService _userRemoteAuthServerService;
    private readonly ILogger _logger;
    private readonly AuthCacheService _authCacheService;

    public AccountLocalRemoteAuthServerWebAppService(IAuthLocalRemoteUserService userRemoteAuthServerService, ILogger<AccountLocalRemoteAuthServerWebAppService> logger, AuthCacheService authCacheService)
    {
        _userRemoteAuthServerService = userRemoteAuthServerService;
        _logger = logger;
        _authCacheService = authCacheService;
    }

    public Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password)
    {
        ServiceStatus validatedCredentials = _userRemoteAuthServerService.ValidateUser(username, password);
        // On success the status returned comes from the user-info fetch, not from this check; on
        // failure the check's own status is paired with a blank user model.
        if(validatedCredentials.StatusOk)
        {
            return GetUserInfo(username);
        }

        return Tuple.Create(validatedCredentials, new AuthSharedUserModel());
    }

    public Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username, bool throwException = false)
    {
        Tuple<ServiceStatus, AuthSharedUserModel> remoteUser = GetUserInfo(username, throwException);

        return remoteUser;
    }

    public Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId)
    {
        AuthSharedUserAccountsModel accounts = _userRemoteAuthServerService.GetUserAccounts(userId);
        // A null model, a null account list and an empty list all give a failed status carrying
        // the user id and a blank accounts model; one or more accounts gives a success status with
        // the remote model itself.
        if (accounts != null && accounts.UserAccounts != null && accounts.UserAccounts.Count > 0)
            return Tuple.Create(new ServiceStatus(userId, true), accounts);

        return Tuple.Create(new ServiceStatus(userId, false), new AuthSharedUserAccountsModel());
    }

    public List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
    {
        // Only a non-empty cached list counts as a hit; a missing or empty entry falls through to
        // the remote service.
        List<AuthSharedUserBaseModel> users = _authCacheService.TryGet_GetAllActiveUsers(tenantId);
        if(users != null && users.Count > 0)
        {
            return users;
        }

        users = [.. _userRemoteAuthServerService.GetAllActiveUsers(tenantId)];
        // Empty results are not cached, so a tenant with no active users reaches the remote
        // service on every call.
        if (users is not null && users.Count > 0)
        {
            _authCacheService.Add_GetAllActiveUsers(tenantId, users);
        }

        return users;
    }

    /// <summary>
    /// Skips the cache; a null tenant id is passed to the remote service unchanged.
    /// </summary>
    public int GetAllActiveUsersCount(string tenantId = null)
    {
        return _userRemoteAuthServerService.GetAllActiveUsersCount(tenantId);
    }

    public List<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
    {
        return [.. _userRemoteAuthServerService.GetUserCustomFields(tenantId)];
    }

    /// <summary>
    /// User is validated so we can get user info
    /// </summary>
    private Tuple<ServiceStatus, AuthSharedUserModel> GetUserInfo(string userName, bool throwException = false)
    {
        Tuple<ServiceStatus, AuthSharedUserModel> userInfo = _userRemoteAuthServerService.GetUserInfo(userName, throwException);

        return userInfo;
    }

    public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
    {
        RegisterUserReturnModel retVal = _userRemoteAuthServerService.RegisterUser(registerUser);
        return retVal;
    }
}
