using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Adds the session middleware when DataProtectionStartupConfigureService registered the session,
/// that is when DataProtectionSettings.SessionEnabled is set.
/// </summary>
public class DataProtectionStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// 1.4 puts the session ahead of the auth middleware added at 1.7.
    /// </summary>
    public double GetSortOrder() => 1.4;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        // UseSession needs the session services to be registered. This flag gates both the
        // registration and the middleware, so they stay in step.
        if (startupConfigureApplicationParams.AppSettings.DataProtectionSettings.SessionEnabled)
        {
            startupConfigureApplicationParams.ApplicationBuilder.UseSession();
        }
        else
        {
            var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetName());
            SharedConfigSortableHelper.LogSkipped(logger, ConfigSortableType.StartupConfigureApplication, this);
        }
    }
}
