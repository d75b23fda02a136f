using System.Reflection;
using Microsoft.AspNetCore.Builder;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Server.StartupConfigures.Services;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Applies the CORS policy that CorsStartupConfigureService registers.
/// </summary>
public class CorsStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// 1.3 puts CORS ahead of the session (1.4) and the auth middleware (1.7). Middleware added
    /// earlier sees each request first.
    /// </summary>
    public double GetSortOrder() => 1.3;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        startupConfigureApplicationParams.ApplicationBuilder.UseCors(CorsStartupConfigureService.CorsPolicyDefaultName);
    }
}
