/*
 * Local user store access. Credentials are checked or fetched by user name and accounts by user
 * id, each returning a ServiceStatus paired with the model in a Tuple. It also lists a tenant's
 * active users, counts active users with tenantId defaulting to null, lists a tenant's user custom
 * fields, and registers a user.
 */
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;


namespace PelveTix.Shared.Core.Services
{
    public interface IAuthLocalUserService
    {
        Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password);      
        Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username);
        Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId);
        List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId);
        int GetAllActiveUsersCount(string tenantId = null);
        List<AuthCustomFieldModel> GetUserCustomFields(string tenantId);
        RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser);
    }
}
