/*
 * Implements account operations for the admin web app by passing most calls to a remote auth user
 * service and serving the per-tenant active-user list through a cache. Credential validation runs
 * in two steps: the remote service checks the password, and only if that succeeds is the user's
 * info fetched. A failed check returns the validation status with an empty user model. Tenant
 * registration and password-reset capabilities return fixed results and never call the remote
 * service.
 */
using PelveTix.Auth.Client;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Base.Server.Authorization;
using PelveTix.Base.Server.Areas.Admin.Code.Services;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class AccountLocalRemoteAuthServerWebAppService(
    IAuthLocalRemoteUserService userRemoteAuthServerService, 
    ILogger<AccountLocalRemoteAuthServerWebAppService> logger, 
    AuthCacheService authCacheService) 
    : IAccountWebAppService
{
    public Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password)
    {
        var status = userRemoteAuthServerService.ValidateUser(username, password);
        // On success the validation status is dropped, and the status and user returned by
        // GetUserInfo are passed back instead.
        if(status.StatusOk) return GetUserInfo(username);
        return new Tuple<ServiceStatus, AuthSharedUserModel>(status, new AuthSharedUserModel());
    }

    public Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username, bool throwException = false)
    {
        var res = GetUserInfo(username, throwException);
        return res;
    }

    public Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId)
    {
        var res = userRemoteAuthServerService.GetUserAccounts(userId);
        // A null result or an empty account list both produce a false status with a new, empty
        // accounts model.
        if (res is { UserAccounts.Count: > 0 }) 
            return new Tuple<ServiceStatus, AuthSharedUserAccountsModel>(new ServiceStatus(userId, true), res);
        return new Tuple<ServiceStatus, AuthSharedUserAccountsModel>(new ServiceStatus(userId, false), new AuthSharedUserAccountsModel());
    }

    public List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
    {
        var res = authCacheService.TryGet_GetAllActiveUsers(tenantId);
        // An empty cached list counts as a miss, so the remote service is queried again.
        if (res is { Count: > 0 }) return res;

        res = userRemoteAuthServerService.GetAllActiveUsers(tenantId).ToList();
        // Empty results are never cached, so a tenant with no active users reaches the remote
        // service on every call.
        if (res is { Count: > 0 } ) authCacheService.Add_GetAllActiveUsers(tenantId, res);
        return res;
    }

    /// <summary>
    /// Unlike the user list, the count is fetched from the remote service each time with no
    /// caching.
    /// </summary>
    public int GetAllActiveUsersCount(string? tenantId = null) => userRemoteAuthServerService.GetAllActiveUsersCount(tenantId);

    public List<AuthCustomFieldModel> GetUserCustomFields(string tenantId) => 
        userRemoteAuthServerService.GetUserCustomFields(tenantId).ToList();

    private Tuple<ServiceStatus, AuthSharedUserModel> GetUserInfo(string userName, bool throwException = false)
    {
        var res = userRemoteAuthServerService.GetUserInfo(userName, throwException);
        return res;
    }

    public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
    {
        var res =  userRemoteAuthServerService.RegisterUser(registerUser);
        return res;
    }

    public Auth.Contract.Models.Registers.RegisterTenantReturnModel RegisterTenant(RegisterTenantModel registerTenant)
    {
        // Returns a default model without contacting the remote service.
        return new Auth.Contract.Models.Registers.RegisterTenantReturnModel();
    }

    public Auth.Contract.Models.Password.PasswordResetCapabilitiesModel GetPasswordResetCapabilities(string clientId)
    {
        return new Auth.Contract.Models.Password.PasswordResetCapabilitiesModel
        {
            IsSupported = false,
            FlowType = Auth.Contract.Models.Password.PasswordResetFlowType.None
        };
    }
}
