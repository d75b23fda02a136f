using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Shared.Authorization;

/// <summary>
/// After a sign-out: the active tenant cookies go, and so do the user's kept claims of the claims
/// transformation.
/// </summary>
public class AuthLogoutBehaviour : IAuthLogoutBehaviour
{
    public double SortOrder => 1;

    public void Process(AuthLogoutParams logoutParams)
    {
        var appSettings = logoutParams.ServiceProvider.GetRequiredService<AppSettings>();
        AuthCookieHelperFactory.Create(logoutParams.Context, appSettings.CookiesSettings).DeleteCookies();

        var userName = logoutParams.ClaimsPrincipal.Username();
        if (!string.IsNullOrEmpty(userName))
        {
            logoutParams.ServiceProvider.GetRequiredService<IAuthClaimsTransformationStorageHandler>().Delete(logoutParams.Context, userName);
        }
    }
}
