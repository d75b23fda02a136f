using System.Globalization;
using System.Security.Claims;
using PelveTix.Base.Server.Authorization;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Shared.Authorization;

/// <summary>
/// Before the auth cookie is issued: a user signing in without a claims refresh time gets the
/// sign-in time as one, so the keep-alive refresh counts its interval from the sign-in.
/// </summary>
public class AuthPreSignInBehaviour : IAuthPreSignInBehaviour
{
    public double SortOrder => 1;

    public void Process(AuthPreSignInParams preSignInParams)
    {
        var claimsPrincipal = preSignInParams.ClaimsPrincipal;
        if (claimsPrincipal.FindFirst(UserClaimsRefreshService.RefreshedTimeUtcClaimType) == null
            && claimsPrincipal.Identity is ClaimsIdentity identity)
        {
            identity.AddClaim(new Claim(UserClaimsRefreshService.RefreshedTimeUtcClaimType,
                DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
        }
    }
}
