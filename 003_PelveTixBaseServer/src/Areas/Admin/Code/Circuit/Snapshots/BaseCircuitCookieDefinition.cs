/*
 * Supplies the Base cookie names that the snapshot reader captures on prerender: active tenant,
 * culture provider, auto-login, impersonated user name and refresh time, all but the culture
 * cookie built from the configured cookie prefix.
 */
using PelveTix.Base.Server.StartupConfigures;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots
{
    internal sealed class BaseCircuitCookieDefinition : ICircuitCookieDefinition
    {
        public BaseCircuitCookieDefinition(AppSettings appSettings)
        {
            CookieNames = new[]
            {
                appSettings.CookiesSettings.Prefix + "ActiveTenantId",
                StartupConfigureAuthCookieHelper.GetCultureProviderCookieName(appSettings),
                appSettings.CookiesSettings.Prefix + "AutoLogin",
                appSettings.CookiesSettings.Prefix + "ImpersonateUserName",
                appSettings.CookiesSettings.Prefix + "RefreshTime"
            };
        }

        public IReadOnlyCollection<string> CookieNames { get; }
    }
}
