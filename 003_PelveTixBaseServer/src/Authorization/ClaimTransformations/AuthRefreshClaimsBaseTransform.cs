using System.Globalization;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Base.Server.Authorization.ClaimTransformations;

/// <summary>
/// The Base module's refresh claims: the time the user's transformed claims were last built.
/// </summary>
public class AuthRefreshClaimsBaseTransform : IAuthRefreshClaimsTransform
{
    public const string ClaimsRefreshedTimeUtcClaimType = "claims_refreshed_time_utc";

    public double SortOrder => 1;

    public IEnumerable<AuthClaimModel> GetUserClaimsToAdd(HttpContext httpContext, ClaimsPrincipal principal, string userName)
    {
        return new[]
        {
            new AuthClaimModel(ClaimsRefreshedTimeUtcClaimType, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
        };
    }
}
