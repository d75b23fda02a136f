/*
 * Signs users in and out of the web app with cookie authentication, and registers new users. Each
 * login path (credentials, user name or user id) first loads the user through the account service
 * and checks that it may try to log in. It then funnels into LoginByUser, which builds the claims
 * principal, runs the pre-sign-in hook, writes the cookie, runs the login hook and hands the
 * claims to the tenant selection service. Registration passes the model through the append
 * providers in execution order before the account service stores it. Async sign-in and sign-out
 * calls are blocked on, so each shown method stays synchronous.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Code.RegisterUser;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class AuthWebAppService : IAuthWebAppService
{
    private readonly IAccountWebAppService _accountWebAppService;
    private readonly AccountHelperService _accountHelperService;
    private readonly IAuthLoginLogoutProcessHandler _authLoginLogoutProcessHandler;
    /// <summary>
    /// Used by both login paths as the status text and the exception message when a found user
    /// fails IsValidToTryLogin.
    /// </summary>
    private const string UserNotValidToLoginInternalErrorMessage = "User is inactive or missing essential data";
    private IEnumerable<IRegisterUserAppendProvider> _registerUserAppendProviders;
    private IUserTenantSelectionService _userTenantSelectionService;
    private readonly AppSettings _appSettings;

    public AuthWebAppService(IAccountWebAppService accountWebAppService,
        AccountHelperService accountHelperService,
        IAuthLoginLogoutProcessHandler authLoginLogoutProcessHandler,
        IEnumerable<IRegisterUserAppendProvider> registerUserAppendProviders,
        IUserTenantSelectionService userTenantSelectionService,
        AppSettings appSettings)
    {
        _accountWebAppService = accountWebAppService;
        _accountHelperService = accountHelperService;
        _authLoginLogoutProcessHandler = authLoginLogoutProcessHandler;
        _registerUserAppendProviders = registerUserAppendProviders;
        _userTenantSelectionService = userTenantSelectionService;
        _appSettings = appSettings;
    }

    public ServiceStatus LoginByUserNamePassword(string userName, string password, HttpContext httpContext,
        bool rememberLogin = true)
    {
        // ValidateUserCredentials returns a status/user tuple; a null tuple is reported as an
        // unexpected failure rather than as a bad password.
        var result = _accountWebAppService.ValidateUserCredentials(userName, password);
        if (result != null)
        {
            var serviceStatus = result.Item1;
            var loginUser = result.Item2;

            // A failed status or a missing user returns the account service's own status
            // unchanged, so its error reaches the caller.
            if (serviceStatus.StatusOk && loginUser != null)
            {
                if (loginUser.IsValidToTryLogin)
                {
                    var returnInfo = (LoginByUser(loginUser, userName, httpContext, rememberLogin));
                    return returnInfo;
                }
                else
                {
                    return new ServiceStatus(userName, UserNotValidToLoginInternalErrorMessage,
                        new NotValidUserToLoginException(UserNotValidToLoginInternalErrorMessage));
                }
            }
            else
            {
                return serviceStatus;
            }
        }
        else
        {
            return new ServiceStatus(userName, "Unexpected error in LoginByUserNamePassword!",
                new Exception("Unexpected error in LoginByUserNamePassword! ValidateUserCredentials returns null"));
        }
    }

    public ServiceStatus LoginByUserId(string userId, HttpContext httpContext)
    {
        // An unknown user id yields an empty user name, which LoginByUserName then looks up like
        // any other name.
        string userName = GetFirstUserNameFoundByUserId(userId);
        var returnInfo = (LoginByUserName(userName, httpContext));
        return returnInfo;
    }

    public ServiceStatus LoginByUserName(string userName, HttpContext httpContext)
    {
        // No password is checked on this path, so the user is signed in purely by name once the
        // account passes IsValidToTryLogin.
        var result = _accountWebAppService.GetUserCredentials(userName, false);
        if (result != null)
        {
            var serviceStatus = result.Item1;
            var loginUser = result.Item2;

            if (serviceStatus.StatusOk && loginUser != null)
            {
                if (loginUser.IsValidToTryLogin)
                {
                    var returnInfo = (LoginByUser(loginUser, userName, httpContext));
                    return returnInfo;
                }
                else
                {
                    return new ServiceStatus(userName, UserNotValidToLoginInternalErrorMessage,
                        new NotValidUserToLoginException(UserNotValidToLoginInternalErrorMessage));
                }
            }
            else
            {
                return serviceStatus;
            }
        }

        // Unlike the credentials path, a null tuple here yields a plain failed status with no
        // exception.
        return new ServiceStatus(userName, false);
    }

    public bool Logout(HttpContext httpContext)
    {
        // Only an authenticated user is signed out and reported to the logout hook; otherwise
        // nothing happens and false is returned.
        if (httpContext.User.Identity.IsAuthenticated)
        {
            // The cookie is removed before ProcessLogout runs, but httpContext.User still holds
            // the current request's principal, so the hook receives the signed-in identity.
            httpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme).ConfigureAwait(false).GetAwaiter().GetResult();

            _authLoginLogoutProcessHandler.ProcessLogout(httpContext, httpContext.User);
            return true;
        }

        return false;
    }

    public ServiceStatus LoginByUser(AuthSharedUserModel user, string userName, HttpContext httpContext,
        bool rememberLogin = true, IEnumerable<Claim> additionalClaims = null)
    {
        // A null user or one without a UserId gets a failed status, and no cookie is written.
        if (user != null && user.UserId != null)
        {
            var principal = _accountHelperService.GetClaimPrincipalForUser(user, userName, additionalClaims);
            _authLoginLogoutProcessHandler.ProcessPreSignIn(httpContext, principal);

            {
                // With rememberLogin true the cookie persists across browser sessions; either way
                // the ticket expires after the configured number of days, e.g. 14 days from now
                // for a setting of 14.
                var authProperties = new AuthenticationProperties
                {
                    IsPersistent = rememberLogin,
                    ExpiresUtc =
                        DateTime.UtcNow.AddDays(_appSettings.DataProtectionSettings.ExpireAuthTicketInDays),
                };

                httpContext.SignInAsync(
                        CookieAuthenticationDefaults.AuthenticationScheme, principal, authProperties)
                    .ConfigureAwait(false).GetAwaiter().GetResult();
            }

            // ProcessLogin runs only after the cookie has been written, whereas ProcessPreSignIn
            // sees the principal before it is issued.
            _authLoginLogoutProcessHandler.ProcessLogin(httpContext, principal);

            // The tenant selection service receives a list of the same claims that went into the
            // cookie.
            _userTenantSelectionService.UpdateSecretData(user.UserId, principal.Claims.ToList());

            return new ServiceStatus(userName, true);
        }

        return new ServiceStatus(userName, false);
    }

    public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser, bool isPublicRegistration)
    {
        if (_registerUserAppendProviders != null)
        {
            // Providers are ordered by SharedConfigSortableHelper, and each receives the model
            // returned by the previous one, so a later provider sees earlier changes.
            var items =
                SharedConfigSortableHelper
                    .GetItemsInExecutionOrder(_registerUserAppendProviders.ToList())
                    .ToList();
            foreach (var item in items)
            {
                registerUser = item.Modify(registerUser, isPublicRegistration);
            }
        }

        var result = _accountWebAppService.RegisterUser(registerUser);

        return result;
    }

    private string GetFirstUserNameFoundByUserId(string userId)
    {
        var result = _accountWebAppService.GetUserAccounts(userId);
        var status = result.Item1;
        var userAccountsModel = result.Item2;

        if (status.StatusOk && userAccountsModel != null && userAccountsModel.UserAccounts != null &&
            userAccountsModel.UserAccounts.Count > 0)
        {
            // When a user id maps to several accounts, only the first listed account's user name
            // is used.
            return userAccountsModel.UserAccounts[0].UserName;
        }

        return string.Empty;
    }
}
