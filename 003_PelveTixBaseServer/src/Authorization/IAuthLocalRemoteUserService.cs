/*
 * Declares user operations used by authorization: validating credentials, reading one user's info
 * and accounts, and listing and counting a tenant's active users. It also reads tenant custom
 * fields and registers users. GetUserInfo returns a status paired with the user model in a tuple.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Server.Authorization;

public interface IAuthLocalRemoteUserService
{
    ServiceStatus ValidateUser(string username, string password);
    Tuple<ServiceStatus, AuthSharedUserModel> GetUserInfo(string username, bool throwException = false);
    IEnumerable<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId);
    AuthSharedUserAccountsModel GetUserAccounts(string userId);
    int GetAllActiveUsersCount(string tenantId = null);
    IEnumerable<AuthCustomFieldModel> GetUserCustomFields(string tenantId);
    RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser);
}
