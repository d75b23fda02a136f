using System.Globalization;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Authorization;

/// <summary>
/// Refreshes a signed-in local user's claims: the user is read again from the account service and
/// signed in anew, or signed out when the account service no longer knows the user or the user
/// may not sign in. The refresh time travels as a claim of the signed-in user.
/// </summary>
public class UserClaimsRefreshService
{
    public const string RefreshedTimeUtcClaimType = "refreshed_time_utc";
    private const string RefreshedTimeUtcFormat = "yyyy-MM-dd HH:mm:ss";

    private readonly IAccountWebAppService _accountWebAppService;
    private readonly IAuthWebAppService _authWebAppService;

    public UserClaimsRefreshService(IAccountWebAppService accountWebAppService, IAuthWebAppService authWebAppService)
    {
        _accountWebAppService = accountWebAppService;
        _authWebAppService = authWebAppService;
    }

    /// <summary>
    /// The time of the last refresh; DateTime.MinValue when the user's claims were never
    /// refreshed.
    /// </summary>
    public DateTime GetLastRefreshTimeUtc(HttpContext httpContext)
    {
        var refreshedTimeUtc = httpContext.User.FindFirst(RefreshedTimeUtcClaimType)?.Value;
        if (refreshedTimeUtc != null
            && DateTime.TryParseExact(refreshedTimeUtc, RefreshedTimeUtcFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var lastRefreshTimeUtc))
        {
            return lastRefreshTimeUtc;
        }

        return DateTime.MinValue;
    }

    public Task<UserClaimsRefreshResult> RefreshClaimsAsync(ClaimsPrincipal user, HttpContext httpContext)
    {
        try
        {
            var userName = user.Username();
            if (string.IsNullOrEmpty(userName))
            {
                throw new Exception("Error when refreshing claims. UserName is missing!");
            }

            var userCredentials = _accountWebAppService.GetUserCredentials(userName);
            var foundUser = userCredentials?.Item2;
            if (userCredentials != null && userCredentials.Item1.StatusOk && foundUser != null && foundUser.IsValidToTryLogin)
            {
                var additionalClaims = new[]
                {
                    new Claim(RefreshedTimeUtcClaimType, DateTime.UtcNow.ToString(RefreshedTimeUtcFormat, CultureInfo.InvariantCulture))
                };

                var loginStatus = _authWebAppService.LoginByUser(foundUser, userName, httpContext, additionalClaims: additionalClaims);
                if (loginStatus.StatusOk)
                {
                    return Task.FromResult(new UserClaimsRefreshResult { RefreshResultType = RefreshResultType.UserClaimsRefreshed });
                }
            }

            _authWebAppService.Logout(httpContext);
            return Task.FromResult(new UserClaimsRefreshResult { RefreshResultType = RefreshResultType.SignedOut });
        }
        catch (Exception ex)
        {
            return Task.FromResult(new UserClaimsRefreshResult { RefreshResultType = RefreshResultType.Error, ErrorException = ex });
        }
    }
}

/// <summary>
/// The outcome of a claims refresh; ErrorException is set for Error only.
/// </summary>
public class UserClaimsRefreshResult
{
    public RefreshResultType RefreshResultType { get; set; }
    public Exception? ErrorException { get; set; }
}
