/*
 * Turns on Swagger document generation for the Base module when Swagger is enabled in the app
 * settings. If the UI is also enabled, it serves Swagger UI after letting every registered startup
 * configure item add its own UI options.
 */
using Microsoft.AspNetCore.Builder;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

public class ApiStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";
    public string GetName()
    {
        return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    /// <summary>
    /// This is the sort position among startup configure applications; AuthUserConfigureApplication
    /// in this module returns 3.
    /// </summary>
    public double GetSortOrder() => 2;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var moduleName = "Base";

        if (startupConfigureApplicationParams.AppSettings.SwaggerSettings.Enabled)
        {
            startupConfigureApplicationParams.ApplicationBuilder.UseSwagger(options => {
                options.OpenApiVersion = Microsoft.OpenApi.OpenApiSpecVersion.OpenApi2_0;
            });

            if (startupConfigureApplicationParams.AppSettings.SwaggerSettings.UIEnabled)
            {
                startupConfigureApplicationParams.ApplicationBuilder.UseSwaggerUI(options => {
                    foreach (var c in startupConfigureApplicationParams.ConfigurationItemsContainer.StartupConfigure)
                    {
                        // Cancellation is checked for each item, so a cancelled startup stops
                        // before any further options are applied.
                        startupConfigureApplicationParams.CancellationToken.ThrowIfCancellationRequested();
                        c.ApplySwaggerUiOptions(options);
                    }

                    // With moduleName "Base", the endpoint is /swagger/base/swagger.json.
                    options.SwaggerEndpoint("/swagger/" + moduleName.ToLower() + "/swagger.json", "PelveTix5 " + moduleName + " API");
                });
            }
        }
    }
}
