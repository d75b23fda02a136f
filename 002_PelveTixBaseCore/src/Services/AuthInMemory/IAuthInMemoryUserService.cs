using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Core.Services.AuthInMemory;

/// <summary>
/// Defines the contract for retrieving and validating user information from an authentication system.
/// </summary>
public interface IAuthInMemoryUserService
{
    /// <summary>
    /// Validates user credentials against the authentication system.
    /// </summary>
    /// <param name="username">The username to validate.</param>
    /// <param name="password">The password to validate.</param>
    /// <returns>A tuple containing the service status and user information if credentials are valid.</returns>
    Tuple<ServiceStatus, AuthSharedUserModel> ValidateUserCredentials(string username, string password);

    /// <summary>
    /// Gets user credentials from the authentication system.
    /// </summary>
    /// <param name="username">The username to get credentials for.</param>
    /// <returns>A tuple containing the service status and user information.</returns>
    Tuple<ServiceStatus, AuthSharedUserModel> GetUserCredentials(string username);

    /// <summary>
    /// Gets user accounts from the authentication system.
    /// </summary>
    /// <param name="userId">The user ID to get accounts for.</param>
    /// <returns>A tuple containing the service status and user accounts information.</returns>
    Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId);

    /// <summary>
    /// Gets all active users from the authentication system for a specific tenant.
    /// </summary>
    /// <param name="tenantId">The tenant ID to get users for.</param>
    /// <returns>A list of authentication shared user base models.</returns>
    List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId);

    /// <summary>
    /// Gets the count of all active users for a specific tenant.
    /// </summary>
    /// <param name="tenantId">The tenant ID to get users for.</param>
    /// <returns>The count of active users.</returns>
    int GetAllActiveUsersCount(string tenantId = null);

    /// <summary>
    /// Gets custom fields from the authentication system for a specific tenant.
    /// </summary>
    /// <param name="tenantId">The tenant ID to get custom fields for.</param>
    /// <returns>A list of authentication custom field models.</returns>
    List<AuthCustomFieldModel> GetUserCustomFields(string tenantId);

    /// <summary>
    /// Registers a new user
    /// </summary>
    /// <param name="registerUser">The user registration model</param>
    /// <returns>Registration response with user information</returns>
    RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser);
}
