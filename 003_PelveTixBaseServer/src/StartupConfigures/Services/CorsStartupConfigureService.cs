/*
 * Defines one named CORS policy from CorsSettings, falling back to defaults when the section is
 * absent. Origins and methods are taken from the settings when given. With no origins, no origin
 * is added and credentials are disallowed. With no methods, any method is allowed, and any header
 * is allowed only when its flag is set.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

public class CorsStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    /// <summary>
    /// Code that applies this policy must use this exact name.
    /// </summary>
    public const string CorsPolicyDefaultName = "CorsPolicy";

    public string GetModuleName() { return "Base"; }

    public string GetName() { return MethodBase.GetCurrentMethod().DeclaringType.Name; }

    public double GetSortOrder() { return 1.1; }

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        // A missing section becomes default settings, so the checks below see null or empty arrays
        // instead of throwing.
        CorsSettings corsSettings = startupConfigureServiceParams.AppSettings.CorsSettings ?? new();

        startupConfigureServiceParams.Services.AddCors(options =>
        {
            options.AddPolicy(CorsPolicyDefaultName,
                policy =>
                {
                    // Null and empty arrays are treated alike.
                    if (corsSettings.AllowedOrigins != null && corsSettings.AllowedOrigins.Length > 0)
                    {
                        policy.WithOrigins(corsSettings.AllowedOrigins);
                    }
                    else
                    {
                        // With no WithOrigins call the policy lists no origins, so cross-origin
                        // requests are not allowed, and credentials are also turned off.
                        policy.DisallowCredentials();
                    }

                    if (corsSettings.AllowedMethods != null && corsSettings.AllowedMethods.Length > 0)
                    {
                        policy.WithMethods(corsSettings.AllowedMethods);
                    }
                    else
                    {
                        policy.AllowAnyMethod();
                    }

                    // When false, no AllowAnyHeader or WithHeaders call is made, so the policy
                    // lists no request headers.
                    if (corsSettings.AllowAnyHeader)
                    {
                        policy.AllowAnyHeader();
                    }
                });
        });
    }
}
