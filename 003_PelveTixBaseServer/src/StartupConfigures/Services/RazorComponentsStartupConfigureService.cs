/*
 * Registers Razor components with interactive server-side rendering. GetSortOrder returns 2.6 as
 * this service's place among the sortable startup services.
 */
using Microsoft.AspNetCore.Components.Server;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.StartupConfigures;
using System.Reflection;


namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class RazorComponentsStartupConfigureService : IStartupConfigureService, IConfigSortable
    {
        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            return MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        public double GetSortOrder()
        {
            return 2.6;
        }

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            startupConfigureServiceParams.Services
                    .AddRazorComponents()
                    .AddInteractiveServerComponents(options =>
                    {
                        // Detailed circuit errors, which send exception details to the browser,
                        // are true only for EnvironmentMode.Development; every other mode turns
                        // them off.
                        options.DetailedErrors = startupConfigureServiceParams.EnvironmentMode == EnvironmentMode.Development;
                    });
        }
    }
}
