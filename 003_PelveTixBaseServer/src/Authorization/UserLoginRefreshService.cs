/*
 * Re-issues the sign-in cookie for a user from fresh data on the remote auth server. RefreshAsync
 * takes the user name from the current claims and fetches the user's info. It then builds a new
 * principal that keeps selected token claims from the old one, plus refresh bookkeeping claims
 * from CreateAdditionalClaims, and signs it in. When the auth server returns no user, the session
 * is signed out instead. Every exception, including a missing user name, is caught and reported
 * through RefreshLoginResult rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Server.Authorization
{
    public class UserLoginRefreshService
    {
        private IUserRemoteAuthServerService _userRemoteAuthServerService;
        private AccountHelperService _accountHelperService;


        public UserLoginRefreshService(IUserRemoteAuthServerService userRemoteAuthServerService, AccountHelperService accountHelperService)
        {
            _userRemoteAuthServerService = userRemoteAuthServerService;
            _accountHelperService = accountHelperService;
        }

        public async Task<RefreshLoginResult> RefreshAsync(ClaimsPrincipal user, HttpContext httpContext)
        {
            try
            {
                var userName = _accountHelperService.GetUserName(user);
                if (string.IsNullOrEmpty(userName))
                {
                    // Thrown inside the try, so it surfaces as an Error result with this exception
                    // attached.
                    throw new Exception("Error when refreshing claims. UserName is missing!");
                }

                var authUserModel = _userRemoteAuthServerService.GetUserInfo(userName, true);

                if (authUserModel != null)
                {
                    // The additional claims are built from the old principal before it is
                    // replaced, because the copied values exist only there.
                    var additionalClaims = CreateAdditionalClaims(user.Claims);
                    var principal = await _accountHelperService.GetClaimPrincipalForUserAsync(authUserModel, userName, additionalClaims);
                    await httpContext.SignInAsync(principal);
                    return new RefreshLoginResult { RefreshLoginResultType = RefreshLoginResultType.LoginRefreshed };
                }                

                await httpContext.SignOutAsync();
                return new RefreshLoginResult { RefreshLoginResultType = RefreshLoginResultType.SignedOut, };            
            }
            catch (Exception ex)
            {
                return new RefreshLoginResult { RefreshLoginResultType = RefreshLoginResultType.Error, ErrorException = ex };
            }        
        }

        public IEnumerable<Claim> CreateAdditionalClaims(IEnumerable<Claim> currentUserClaims)
        {
            var claims = new List<Claim>();

            // Copies these claims from the old principal, when present, so they survive the
            // rebuild.
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "refreshed_started_time_utc", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "nbf", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "exp", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "iss", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "aud", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "nonce", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "iat", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "sid", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "sub", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "auth_time", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "idp", claims);
            _accountHelperService.AddCurrentUserClaimIfFound(currentUserClaims, "amr", claims);

            //other
            var refreshedTimeLocal = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _accountHelperService.AddOrUpdateClaimType("refreshed_time_local", refreshedTimeLocal, claims);

            var refreshedTimeUtc = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
            _accountHelperService.AddOrUpdateClaimType("refreshed_time_utc", refreshedTimeUtc, claims);

            // The counter starts at 0 when the old principal has none and otherwise goes up by
            // one, so "3" becomes 4. A non-numeric value makes int.Parse throw, which RefreshAsync
            // turns into an Error result.
            var refreshedTimeCounter = 0;
            var refreshedTimeCounterCurrentStr = _accountHelperService.GetFirstClaimValueByType(currentUserClaims, "refreshed_time_counter");
            if (refreshedTimeCounterCurrentStr != null)
            {
                refreshedTimeCounter = int.Parse(refreshedTimeCounterCurrentStr) + 1;
            }

            _accountHelperService.AddOrUpdateClaimType("refreshed_time_counter", refreshedTimeCounter.ToString(), claims);

            // The start time is set only on the first refresh. After that, the copy made from the
            // old claims carries it forward.
            if (refreshedTimeCounter == 0)
            {
                _accountHelperService.AddOrUpdateClaimType("refreshed_started_time_utc", refreshedTimeUtc, claims);
            }

            return claims;
        }
    }

    /// <summary>
    /// The outcome of RefreshAsync; ErrorException is set only for the Error result type.
    /// </summary>
    public class RefreshLoginResult
    {
        public RefreshLoginResultType RefreshLoginResultType
        {
            get;
            set;
        }

        public Exception ErrorException
        {
            get;
            set;
        }
    }
}
