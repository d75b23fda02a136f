using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.StartupConfigures;

/// <summary>
/// Builds the auth cookie and the names of the antiforgery and culture cookies from the cookie and
/// language settings. Names without a configured CookieName start with the cookie prefix, like the
/// active tenant cookies.
/// </summary>
public static class StartupConfigureAuthCookieHelper
{
    /// <summary>
    /// The configured CookieName, or the prefix followed by "Auth". Expiration is left unset: the
    /// cookie and session options reject it, and the login decides whether the cookie persists.
    /// </summary>
    public static CookieBuilder BuildCookieConfiguration(AppSettings appSettings)
    {
        var cookiesSettings = appSettings.CookiesSettings;

        var cookieBuilder = new CookieBuilder
        {
            Name = string.IsNullOrEmpty(cookiesSettings.CookieName) ? cookiesSettings.Prefix + "Auth" : cookiesSettings.CookieName,
            HttpOnly = cookiesSettings.CookieHttpOnly,
            IsEssential = cookiesSettings.CookieIsEssential,
            SecurePolicy = cookiesSettings.CookieSecurePolicyType,
            SameSite = cookiesSettings.CookieSameSiteMode,
        };

        if (!string.IsNullOrEmpty(cookiesSettings.Domain))
        {
            cookieBuilder.Domain = cookiesSettings.Domain;
        }

        if (!string.IsNullOrEmpty(cookiesSettings.Path))
        {
            cookieBuilder.Path = cookiesSettings.Path;
        }

        return cookieBuilder;
    }

    public static string GetAntiforgeryCookieName(AppSettings appSettings)
    {
        return appSettings.CookiesSettings.Prefix + "Antiforgery";
    }

    /// <summary>
    /// The framework's culture cookie name when LanguageSettings.UseDefaultCookieName is set,
    /// otherwise the prefix followed by "Culture".
    /// </summary>
    public static string GetCultureProviderCookieName(AppSettings appSettings)
    {
        if (appSettings.LanguageSettings.UseDefaultCookieName)
        {
            return CookieRequestCultureProvider.DefaultCookieName;
        }

        return appSettings.CookiesSettings.Prefix + "Culture";
    }
}
