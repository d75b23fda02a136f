using System.Reflection;
using Microsoft.AspNetCore.Builder;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Server.Authorization;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Adds the Base module's auth middleware: the active tenant cookies after an OpenID Connect
/// sign-in, the tenant choice for signed-in users without them and, when the settings protect it,
/// the bearer token check of the GraphQL path.
/// </summary>
public class RegisterMiddleWareStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder() => 1.7;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var app = startupConfigureApplicationParams.ApplicationBuilder;

        app.UseMiddleware<AuthActiveTenantMiddleWare>();
        app.UseMiddleware<AuthCookieCheckMiddleWare>();

        if (startupConfigureApplicationParams.AppSettings.AuthSettings.GraphQLAccessTokenBearerProtectionEnabled)
        {
            app.UseMiddleware<GraphQLBearerTokenMiddleWare>();
        }
    }
}
