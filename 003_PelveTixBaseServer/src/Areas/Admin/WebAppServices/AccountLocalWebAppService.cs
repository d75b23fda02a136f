/*
 * Implements the account service interface over a local user service, passing every call straight
 * through with the same arguments and returning its result unchanged. GetUserCredentials is the
 * one exception: it does not pass its throwException flag on, and instead decides itself whether a
 * failure from the local lookup is rethrown or turned into a failed result.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Code.Services;
using PelveTix.Shared.Server.Services;
using System;
using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// Local InMemory auth
/// </summary>
public class AccountLocalWebAppService : IAccountWebAppService
{
    private readonly IAuthLocalUserService _authLocalUserService;

    public AccountLocalWebAppService(IAuthLocalUserService authInMemoryUserService)
    {
        this._authLocalUserService = authInMemoryUserService;
    }

    public Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password)
    {
        return _authLocalUserService.ValidateUserCredentials(username, password);
    }

    /// <summary>
    /// Any exception from the lookup is rethrown only when throwException is true; otherwise it is
    /// swallowed, and the caller gets a failed status keyed by the user name plus a blank user
    /// model.
    /// </summary>
    public Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username, bool throwException = false)
    {
        try
        {
            return _authLocalUserService.GetUserCredentials(username);
        }
        catch (Exception)
        {
            if(throwException)
                throw;
        }

        return Tuple.Create(new ServiceStatus(username, false), new AuthSharedUserModel());
    }

    public Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId)
    {
        return _authLocalUserService.GetUserAccounts(userId);

    }

    public List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
    {
        return _authLocalUserService.GetAllActiveUsers(tenantId);
    }

    /// <summary>
    /// A null tenant id is passed to the local service as is.
    /// </summary>
    public int GetAllActiveUsersCount(string tenantId = null)
    {
        return _authLocalUserService.GetAllActiveUsersCount(tenantId);
    }

    public List<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
    {
        return _authLocalUserService.GetUserCustomFields(tenantId);
    }

    public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
    {
        return _authLocalUserService.RegisterUser(registerUser);
    }
}
