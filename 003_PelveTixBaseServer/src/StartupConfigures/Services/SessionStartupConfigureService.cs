/*
 * Registers the session services, taking the idle timeout and cookie policy from SessionSettings.
 */
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.StartupConfigures;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class SessionStartupConfigureService : BaseStartupConfigureItem, IStartupConfigureService
    {
        #region Public Methods and Operators

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            SessionSettings sessionSettings = startupConfigureServiceParams.AppSettings.SessionSettings;

            startupConfigureServiceParams.Services.AddSession(
                options =>
                    {
                        // Converts the configured minutes to a TimeSpan; for example, 20 lets a
                        // session go unused for 20 minutes before its data is dropped, and each
                        // request that uses the session restarts that count.
                        options.IdleTimeout = System.TimeSpan.FromMinutes(sessionSettings.IdleTimeoutInMinutes);
                        options.Cookie.SecurePolicy = sessionSettings.CookieSecurePolicyType;
                        options.Cookie.SameSite = sessionSettings.CookieSameSiteMode;
                        options.Cookie.HttpOnly = sessionSettings.CookieHttpOnly;
                        // When true, the session cookie can be written even if cookie consent has
                        // not been given under a cookie policy.
                        options.Cookie.IsEssential = sessionSettings.CookieIsEssential;
                    });
        }

        #endregion Methods
    }
}
