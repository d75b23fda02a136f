using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Password;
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

    /// <summary>
    /// Whether sign-up can record the user's acceptance of the registration agreements. No
    /// account service here stores them.
    /// </summary>
    bool SupportsRegistrationAgreements => false;

    /// <summary>
    /// How the account service resets passwords for a client. An account service without a reset
    /// flow reports it as unsupported, and the reset calls below then fail.
    /// </summary>
    PasswordResetCapabilitiesModel GetPasswordResetCapabilities(string clientId)
    {
        return new PasswordResetCapabilitiesModel { IsSupported = false, FlowType = PasswordResetFlowType.None };
    }

    RequestPasswordResetReturnModel RequestPasswordReset(RequestPasswordResetModel model)
    {
        return new RequestPasswordResetReturnModel { IsSuccess = false };
    }

    ValidatePasswordResetTokenReturnModel ValidatePasswordResetToken(ValidatePasswordResetTokenModel model)
    {
        return new ValidatePasswordResetTokenReturnModel { IsValid = false };
    }

    ResetPasswordReturnModel ResetPassword(ResetPasswordModel model)
    {
        return new ResetPasswordReturnModel { Errors = { "Password reset is not supported." } };
    }
}
