/*
 * Implements IAccountWebAppService with fixed answers that reach no store or service. Each of the
 * three credential and account lookups returns a ServiceStatus built from the given name or id and
 * false, paired with a new empty model. Counts are zero, lists are new and empty, registrations
 * return default return models, and password reset is reported as unsupported.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Password;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public partial class AccountLocalDummyWebAppService : IAccountWebAppService
{
    /// <summary>
    /// The password is ignored; any credentials get the same answer.
    /// </summary>
    public Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password)
    {
        var status = new ServiceStatus(username, false);
        var user = new AuthSharedUserModel();
        return Tuple.Create(status, user);
    }

    /// <summary>
    /// throwException is ignored, so nothing is thrown.
    /// </summary>
    public Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username, bool throwException = false)
    {
        var status = new ServiceStatus(username, false);
        var user = new AuthSharedUserModel();
        return Tuple.Create(status, user);
    }

    public Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId)
    {
        var status = new ServiceStatus(userId, false);
        var accounts = new AuthSharedUserAccountsModel();
        return Tuple.Create(status, accounts);
    }

    /// <summary>
    /// Zero for any tenant, including null.
    /// </summary>
    public int GetAllActiveUsersCount(string? tenantId = null) => 0;

    /// <summary>
    /// A new list on each call, so callers may modify it freely.
    /// </summary>
    public List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
    {
        var list = new List<AuthSharedUserBaseModel>();
        return list;
    }

    public List<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
    {
        var list = new List<AuthCustomFieldModel>();
        return list;
    }

    public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
    {
        return new RegisterUserReturnModel();
    }

    public RegisterTenantReturnModel RegisterTenant(RegisterTenantModel registerTenant)
    {
        return new RegisterTenantReturnModel();
    }

    /// <summary>
    /// clientId is ignored; every client gets IsSupported false and FlowType None.
    /// </summary>
    public PasswordResetCapabilitiesModel GetPasswordResetCapabilities(string clientId)
    {
        return new PasswordResetCapabilitiesModel
        {
            IsSupported = false,
            FlowType = PasswordResetFlowType.None
        };
    }
}
