using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Helpers;

/// <summary>
/// Reads and writes the request's own cookies. Every name carries CookiesSettings.Prefix of the
/// registered AppSettings; the auth cookies are those of AuthCookieHelper.
/// </summary>
public static class HttpContextCookieExtension
{
    private const string AutoLoginCookieName = "AutoLogin";

    public static string GetActiveTenantIdCookie(this HttpContext context)
    {
        return CreateAuthCookieHelper(context).ActiveTenantIdCookie;
    }

    public static string GetActiveTenantNameCookie(this HttpContext context)
    {
        return CreateAuthCookieHelper(context).ActiveTenantNameCookie;
    }

    public static string GetJwtCookie(this HttpContext context)
    {
        return CreateAuthCookieHelper(context).JwTCookie;
    }

    public static void AddAuthCookies(this HttpContext context, string tenantId, string tenantName, IEnumerable<Claim> userClaims)
    {
        CreateAuthCookieHelper(context).AddCookies(tenantId, tenantName, userClaims);
    }

    public static void AddAuthCookies(this HttpContext context, string tenantId, string tenantName, string jwtToken)
    {
        CreateAuthCookieHelper(context).AddCookies(tenantId, tenantName, jwtToken);
    }

    public static void DeleteAuthCookies(this HttpContext context)
    {
        CreateAuthCookieHelper(context).DeleteCookies();
    }

    /// <summary>
    /// Writes a session cookie named with the prefix. With protect the value goes through the
    /// program's data protection, so a visitor can neither read nor forge it.
    /// </summary>
    public static void AddGeneralCookie(this HttpContext context, string name, string value, bool protect = false)
    {
        var cookiesSettings = GetCookiesSettings(context);
        value ??= string.Empty;
        context.Response.Cookies.Append(cookiesSettings.Prefix + name, protect ? CreateProtector(context, name).Protect(value) : value, CreateCookieOptions(cookiesSettings));
    }

    /// <summary>
    /// With usePrefix the cookie written by AddGeneralCookie is read, else the cookie of the bare
    /// name. With protect the value is read back through data protection; one that this program
    /// did not protect under that name reads as null.
    /// </summary>
    public static string GetGeneralCookie(this HttpContext context, string name, bool usePrefix = false, bool protect = false)
    {
        var value = context.Request.Cookies[usePrefix ? GetCookiesSettings(context).Prefix + name : name];
        if (!protect || string.IsNullOrEmpty(value))
        {
            return value;
        }
        try
        {
            return CreateProtector(context, name).Unprotect(value);
        }
        catch (CryptographicException)
        {
            return null;
        }
    }

    public static void DeleteGeneralCookie(this HttpContext context, string name)
    {
        var cookiesSettings = GetCookiesSettings(context);
        context.Response.Cookies.Delete(cookiesSettings.Prefix + name, CreateCookieOptions(cookiesSettings));
    }

    /// <summary>
    /// The auto-login cookie holds an AutoLoginCookieType name: InUse once an Active Directory
    /// auto-login signed the user in, Prevent once that user logged out and asked not to be signed
    /// in again.
    /// </summary>
    public static bool IsAuthADAutoLoginCookieInUse(this HttpContext context)
    {
        return context.GetGeneralCookie(AutoLoginCookieName, true) == AutoLoginCookieType.InUse.ToString();
    }

    public static bool IsAuthADAutoLoginCookiePrevent(this HttpContext context)
    {
        return context.GetGeneralCookie(AutoLoginCookieName, true) == AutoLoginCookieType.Prevent.ToString();
    }

    public static void SetAuthADAutoLoginCookieInUse(this HttpContext context)
    {
        context.AddGeneralCookie(AutoLoginCookieName, AutoLoginCookieType.InUse.ToString());
    }

    public static void SetAuthADAutoLoginCookieInUsePrevent(this HttpContext context)
    {
        context.AddGeneralCookie(AutoLoginCookieName, AutoLoginCookieType.Prevent.ToString());
    }

    public static void DeleteAuthADAutoLoginCookie(this HttpContext context)
    {
        context.DeleteGeneralCookie(AutoLoginCookieName);
    }

    private static AuthCookieHelper CreateAuthCookieHelper(HttpContext context)
    {
        return AuthCookieHelperFactory.Create(context, GetCookiesSettings(context));
    }

    private static IDataProtector CreateProtector(HttpContext context, string name)
    {
        return context.RequestServices.GetRequiredService<IDataProtectionProvider>().CreateProtector(nameof(HttpContextCookieExtension), name);
    }

    private static CookiesSettings GetCookiesSettings(HttpContext context)
    {
        return context.RequestServices.GetRequiredService<AppSettings>().CookiesSettings;
    }

    private static CookieOptions CreateCookieOptions(CookiesSettings cookiesSettings)
    {
        return new CookieOptions { Domain = string.IsNullOrEmpty(cookiesSettings.Domain) ? null : cookiesSettings.Domain };
    }
}
