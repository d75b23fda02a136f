/*
 * Sets the current culture and UI culture from the culture cookie in a circuit's cookie snapshot,
 * accepting only a configured supported UI culture. The cookie is parsed in ASP.NET Core's
 * request-culture cookie format, and its first UI culture is compared by name, ignoring case, with
 * SupportedUICultures. With no cookie, no parse result, no supported list or no match, the default
 * request UI culture is used, or the current UI culture if no default is set.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.Options;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;
using PelveTix.Base.Server.StartupConfigures;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Localization;

internal sealed class CultureSnapshotApplier
{
    private readonly AppSettings _appSettings;
    private readonly IOptions<RequestLocalizationOptions> _localizationOptions;

    public CultureSnapshotApplier(
        AppSettings appSettings,
        IOptions<RequestLocalizationOptions> localizationOptions)
    {
        _appSettings = appSettings;
        _localizationOptions = localizationOptions;
    }

    public void Apply(CircuitCookieSnapshot snapshot)
    {
        var localizationOptions = _localizationOptions.Value;
        var fallbackCulture = localizationOptions.DefaultRequestCulture?.UICulture
            ?? System.Globalization.CultureInfo.CurrentUICulture;
        var resolvedCulture = ResolveSupportedCulture(
            snapshot,
            localizationOptions.SupportedUICultures,
            fallbackCulture);

        // Both are set to the resolved UI culture, so formatting and resource lookup use the same
        // culture.
        System.Globalization.CultureInfo.CurrentCulture = resolvedCulture;
        System.Globalization.CultureInfo.CurrentUICulture = resolvedCulture;
    }

    private System.Globalization.CultureInfo ResolveSupportedCulture(
        CircuitCookieSnapshot? snapshot,
        IList<System.Globalization.CultureInfo>? supportedCultures,
        System.Globalization.CultureInfo fallbackCulture)
    {
        var cultureCookieName = StartupConfigureAuthCookieHelper.GetCultureProviderCookieName(_appSettings);
        if (snapshot is null || !snapshot.TryGetValue(cultureCookieName, out var cookieValue))
            return fallbackCulture;

        var providerCultureResult = CookieRequestCultureProvider.ParseCookieValue(cookieValue);
        // A cookie value "c=fr-FR|uic=fr-FR" yields "fr-FR", which is used only if that culture is
        // listed as supported.
        var cultureName = providerCultureResult?.UICultures.FirstOrDefault().Value;
        var resolvedCulture = supportedCultures?.FirstOrDefault(culture =>
            culture.Name.Equals(cultureName, System.StringComparison.OrdinalIgnoreCase));

        return resolvedCulture ?? fallbackCulture;
    }
}
