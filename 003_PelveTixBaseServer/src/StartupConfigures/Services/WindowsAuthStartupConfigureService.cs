/*
 * When Windows authentication is enabled in the app settings, configures the IIS options type that
 * matches the configured hosting mode, setting the display name to "Windows" and the automatic
 * authentication flag from the settings. When it is disabled, only a skip entry is written to the
 * memory logger. An enabled setting with any other mode configures nothing and logs nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using PelveTix.Shared.Server.StartupConfigures;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Auth.Contract.Definitions;

using System.Reflection;

namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class WindowsAuthStartupConfigureService : IStartupConfigureService, IConfigSortable
    {
        public string GetModuleName() => "Base";

        public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

        public double GetSortOrder() => 2.1;

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            ILogger logger = startupConfigureServiceParams.MemoryLogger;
            WindowsSettings WindowsAuthSettings = startupConfigureServiceParams.AppSettings.ExternalAuthProvidersSettings.WindowsSettings;
            if (WindowsAuthSettings.Enabled)
            {
                // IISIntegration is the out-of-process mode configured through IISOptions;
                // IISServer is the in-process mode configured through IISServerOptions.
                if (WindowsAuthSettings.IISModeType == IISModeType.IISIntegration)
                {
                    startupConfigureServiceParams.Services.Configure<Microsoft.AspNetCore.Builder.IISOptions>(iis =>
                    {
                        iis.AuthenticationDisplayName = "Windows";
                        // The lambda captures the settings object, so the flag is read when the
                        // options are built rather than at this point.
                        iis.AutomaticAuthentication = WindowsAuthSettings.AutomaticAuthenticationValue;
                    });
                }
                else if (WindowsAuthSettings.IISModeType == IISModeType.IISServer)
                {
                    startupConfigureServiceParams.Services.Configure<Microsoft.AspNetCore.Builder.IISServerOptions>(iis =>
                    {
                        iis.AuthenticationDisplayName = "Windows";
                        iis.AutomaticAuthentication = WindowsAuthSettings.AutomaticAuthenticationValue;
                    });
                }
            }
            else
            {
                SharedConfigSortableHelper.LogSkipped(logger, ConfigSortableType.Service, this);
            }
        }
    }
}
