using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Authorization.ClaimTransformations;

/// <summary>
/// The Base module's request claims: the active tenant of the request, read from the active tenant
/// cookies. A request without them gets no claims.
/// </summary>
public class AuthRequestClaimsBaseTransform : IAuthRequestClaimsTransform
{
    public const string ActiveTenantClaimType = "active_tenant";
    public const string ActiveTenantNameClaimType = "active_tenantname";

    private readonly AppSettings _appSettings;

    public AuthRequestClaimsBaseTransform(AppSettings appSettings)
    {
        _appSettings = appSettings;
    }

    public double SortOrder => 1;

    public IEnumerable<AuthClaimModel> GetUserClaimsToAdd(HttpContext httpContext, ClaimsPrincipal principal, string userName)
    {
        // Cookies are read on every request, so a tenant switch shows on the next request without
        // a refresh.
        var authCookieHelper = AuthCookieHelperFactory.Create(httpContext, _appSettings.CookiesSettings);
        var claims = new List<AuthClaimModel>();

        // The name claim is added only together with an id. A name cookie alone gives no claims.
        if (!string.IsNullOrEmpty(authCookieHelper.ActiveTenantIdCookie))
        {
            claims.Add(new AuthClaimModel(ActiveTenantClaimType, authCookieHelper.ActiveTenantIdCookie));

            if (!string.IsNullOrEmpty(authCookieHelper.ActiveTenantNameCookie))
            {
                claims.Add(new AuthClaimModel(ActiveTenantNameClaimType, authCookieHelper.ActiveTenantNameCookie));
            }
        }

        return claims;
    }
}
