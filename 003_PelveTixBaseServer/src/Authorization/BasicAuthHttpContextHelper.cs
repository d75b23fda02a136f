using System.Text;
using Microsoft.AspNetCore.Http;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Authorization;

/// <summary>
/// Reads the credentials of an HTTP Basic "Authorization" header and resolves the API basic-auth
/// tenant client they belong to.
/// </summary>
public static class BasicAuthHttpContextHelper
{
    private const string BasicScheme = "Basic ";

    /// <summary>
    /// False when the header is missing, is not Basic or does not decode to "user:password".
    /// </summary>
    public static bool TryGetCredentials(HttpContext httpContext, out string userName, out string password)
    {
        userName = null;
        password = null;

        string authorizationHeader = httpContext.Request.Headers.Authorization.ToString();
        if (string.IsNullOrEmpty(authorizationHeader) || !authorizationHeader.StartsWith(BasicScheme, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        string decoded;
        try
        {
            decoded = Encoding.UTF8.GetString(Convert.FromBase64String(authorizationHeader.Substring(BasicScheme.Length).Trim()));
        }
        catch (FormatException)
        {
            return false;
        }

        var separatorIndex = decoded.IndexOf(':');
        if (separatorIndex < 0)
        {
            return false;
        }

        userName = decoded.Substring(0, separatorIndex);
        password = decoded.Substring(separatorIndex + 1);
        return true;
    }

    /// <summary>
    /// The tenant of the basic-auth client whose valid credentials the request carries; null when
    /// the request has none or they are wrong.
    /// </summary>
    public static string? GetUserTenantId(HttpContext httpContext, ApiBasicAuthTenantClientWebAppService apiBasicAuthTenantClientWebAppService)
    {
        if (TryGetCredentials(httpContext, out var userName, out var password)
            && apiBasicAuthTenantClientWebAppService.ValidateUser(userName, password))
        {
            return apiBasicAuthTenantClientWebAppService.GetTenantIdByUserName(userName);
        }

        return null;
    }
}
