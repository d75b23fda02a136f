/*
 * Declares the web app's sign-in contract: several ways to log a user in against an HttpContext,
 * each returning a ServiceStatus, plus logout and user registration flagged as public or not.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Security.Claims;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Shared.Server.Services
{
    public interface IAuthWebAppService
    {
        ServiceStatus LoginByUserNamePassword(string userName, string password, HttpContext httpContext, bool rememberLogin = true);

        ServiceStatus LoginByUserId(string userId, HttpContext httpContext);

        ServiceStatus LoginByUserName(string userName, HttpContext httpContext);

        /// <summary>
        /// Takes the already resolved user and the user name separately. As in
        /// LoginByUserNamePassword, rememberLogin defaults to true, and the extra claims are
        /// optional.
        /// </summary>
        ServiceStatus LoginByUser(AuthSharedUserModel user, string userName, HttpContext httpContext,
            bool rememberLogin = true, IEnumerable<Claim> additionalClaims = null);

        bool Logout(HttpContext httpContext);

        RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser, bool isPublicRegistration);
    }
}
