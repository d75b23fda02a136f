/*
 * At application startup, resolves the bundler service inside a temporary DI scope, asks it for a
 * bundle status and logs the result: one success line, or a failure line followed by each reported
 * error. It then logs whether the bundle is staging or production. The step only logs, so a failed
 * status does not stop startup here.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

using System;
using System.Reflection;

using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Server.Code.Bundler;
using PelveTix.Shared.Server.StartupConfigures;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Base.Server.StartupConfigures.Applications
{
    public class BundleCheckStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
    {
        public string GetModuleName() => "Base";

        public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;
        
        public double GetSortOrder() => 2.8;

        public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
        {
            // A scope is created because no request scope exists at startup; scoped services
            // resolved from it are released when the using block ends.
            using (IServiceScope serviceScope = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope())
            {
                IServiceProvider serviceProvider = serviceScope.ServiceProvider;
                // The logger category is the runtime type name, so a subclass would log under its
                // own name.
                ILogger logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetType().Name);

                BundlerService bundlerService = serviceProvider.GetService<BundlerService>();
                BundleCheckStatus bundleCheckStatus = bundlerService.CheckStatus();
                if (bundleCheckStatus.IsSuccessful)
                {
                    logger.LogInformation("Bundle checking status success!");
                }
                else
                {
                    logger.LogError("Bundle checking status failed! Errors:");
                    foreach (string error in bundleCheckStatus.Errors)
                    {
                        logger.LogError(error);
                    }
                }
                // This line runs whether or not the check succeeded.
                logger.LogInformation($"Bundle is stage or production: {bundleCheckStatus.IsStagingOrProduction}");
            }
        }
    }
}
