/*
 * Registers authentication according to the configured auth mode. Unified mode sets a cookie
 * default with an "oidc" challenge. Local modes set up cookie sign-in, an optional database-backed
 * ticket store and a named antiforgery cookie. Unknown mode stops startup with an exception. Only
 * the local branch keeps the AuthenticationBuilder, so external providers such as Microsoft
 * accounts are attached only in local mode, and only when their settings enable them.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Reflection;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data.TicketStore;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

public class AuthModeStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    public string GetModuleName() { return "Base"; }

    /// <summary>
    /// Reflection on the running method yields its declaring class, so this returns
    /// "AuthModeStartupConfigureService".
    /// </summary>
    public string GetName() { return MethodBase.GetCurrentMethod().DeclaringType.Name; }

    public double GetSortOrder() { return 2.0; }

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        // Clearing the inbound map stops the JWT handler from renaming short claim types to long
        // URI types, so claims keep the names they were issued with.
        JwtSecurityTokenHandler.DefaultInboundClaimTypeMap.Clear();
        // Stays null unless the local branch runs, and the external-provider block below checks
        // it.
        AuthenticationBuilder authBuilder = null;

        if (startupConfigureServiceParams.AppSettings.AuthSettings.AuthModeType == AuthModeType.Unified)
        {
            startupConfigureServiceParams.Services.AddAuthentication(options =>
                {
                    options.DefaultScheme = "Cookies";
                    options.DefaultChallengeScheme = "oidc";
                })
                .AddCookie("Cookies", options =>
                {
                    options.AccessDeniedPath = "/admin/account/accessdenied";
                });
        }
        else if (AuthModeHelper.IsLocal(startupConfigureServiceParams.AppSettings.AuthSettings.AuthModeType))
        {
            // Stays null when the ticket-store mode matches neither option, so the cookie handler
            // gets no session store and keeps the whole ticket in the cookie.
            ITicketStore ticketStore = null;

            if (startupConfigureServiceParams.AppSettings.CookiesSettings.TicketStoreModeType == TicketStoreModeType.DefaultConnection)
            {
                string dataConnectionString = startupConfigureServiceParams.DefaultConnectionString;
                ticketStore = new CustomTicketStore(dataConnectionString);
                // The same instance goes into DI and into options.SessionStore below, so both use
                // one store.
                startupConfigureServiceParams.Services.AddSingleton<ITicketStore>(ticketStore);
            }
            else if (startupConfigureServiceParams.AppSettings.CookiesSettings.TicketStoreModeType == TicketStoreModeType.DataProtectionAndTicketConnection)
            {
                // This mode reads a separately named connection string instead of the default
                // connection.
                string dataConnectionString = startupConfigureServiceParams.Configuration.GetConnectionString("ExternalDataProtectionAndTicketConnection");
                ticketStore = new CustomTicketStore(dataConnectionString);
                startupConfigureServiceParams.Services.AddSingleton<ITicketStore>(ticketStore);
            }

            authBuilder = startupConfigureServiceParams.Services.AddAuthentication(options =>
                {
                    options.DefaultAuthenticateScheme = "Cookies";
                    options.DefaultSignInScheme = "Cookies";
                    // All three defaults point at the cookie scheme, so an unauthenticated request
                    // is redirected to LoginPath.
                    options.DefaultChallengeScheme = "Cookies";
                })
                .AddCookie("Cookies", options =>
                {
                    options.LoginPath = "/admin/accountlocal/login";
                    options.LogoutPath = "/auth/accountlocal/logout";
                    options.AccessDeniedPath = "/admin/account/accessdenied";
                    options.Cookie = StartupConfigureAuthCookieHelper.BuildCookieConfiguration(startupConfigureServiceParams.AppSettings);
                    options.SessionStore = ticketStore;
                });

            startupConfigureServiceParams.Services.AddAntiforgery(options =>
            {
                options.Cookie.Name = StartupConfigureAuthCookieHelper.GetAntiforgeryCookieName(startupConfigureServiceParams.AppSettings);
            });
        }
        else if (startupConfigureServiceParams.AppSettings.AuthSettings.AuthModeType == AuthModeType.Unknown)
        {
            // A mode that is neither Unified, local nor Unknown falls through without registering
            // authentication.
            throw new Exception("AuthMode not specified!");
        }

        ExternalAuthProvidersSettings providersSettings = startupConfigureServiceParams.AppSettings.ExternalAuthProvidersSettings;
        // Both the builder and the global flag must be set before any single provider is checked.
        if (authBuilder != null && providersSettings.AnyExternalProvidersEnabled)
        {
            if (providersSettings.MicrosoftSettings != null && providersSettings.MicrosoftSettings.Enabled)
            {
                authBuilder.AddMicrosoftAccount(options =>
                {
                    options.ClientId = providersSettings.MicrosoftSettings.ClientId;
                    options.ClientSecret = providersSettings.MicrosoftSettings.ClientSecret;
                });
            }
        }
    }
}
