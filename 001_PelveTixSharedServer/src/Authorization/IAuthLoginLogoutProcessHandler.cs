/*
 * Entry points for the three authentication chains; each call hands the request context and
 * principal to that chain's ordered behaviours.
 */
using Microsoft.AspNetCore.Http;
using System.Security.Claims;

namespace PelveTix.Shared.Server.Authorization
{
    public interface IAuthLoginLogoutProcessHandler
    {
        void ProcessPreSignIn(HttpContext context, ClaimsPrincipal claimsPrincipal);

        void ProcessLogin(HttpContext context, ClaimsPrincipal claimsPrincipal);

        void ProcessLogout(HttpContext context, ClaimsPrincipal claimsPrincipal);
    }
}
