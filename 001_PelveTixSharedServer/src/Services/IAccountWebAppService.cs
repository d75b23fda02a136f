using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Shared.Server.Services;

public interface IAccountWebAppService
{
    /// <summary>
    /// Returns the service status together with the user, so callers check the status before using
    /// the model.
    /// </summary>
    Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password);

    Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username, bool throwException = false);

    Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId);

    List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId);

    /// <summary>
    /// The tenant id may be null.
    /// </summary>
    int GetAllActiveUsersCount(string tenantId = null);

    List<AuthCustomFieldModel> GetUserCustomFields(string tenantId);

    RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser);
}
