/*
 * Registers localization services, with resource files looked up under "Resources". It also
 * configures request localization to support Swedish and English, with the default culture taken
 * from LanguageSettings.DefaultCulture. GetSortOrder returns 1.3 as this service's place among the
 * sortable startup services.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Server.StartupConfigures;
using System.Reflection;
using System.Globalization;


namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class LocalizationStartupConfigureService : IStartupConfigureService, IConfigSortable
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
            return 1.3;
        }

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            startupConfigureServiceParams.Services.AddLocalization(options =>
            {
                options.ResourcesPath = "Resources";
            });

            startupConfigureServiceParams.Services.Configure<RequestLocalizationOptions>(opts =>
            {
                // The same list serves as both the formatting cultures and the UI cultures, so a
                // request can only get "sv" or "en" for either.
                var supportedCultures = new List<CultureInfo>
                {
                    new CultureInfo("sv"),
                    new CultureInfo("en")
                };

                // The configured culture name is used when no request culture provider settles on
                // a culture for the request.
                opts.DefaultRequestCulture = new RequestCulture(startupConfigureServiceParams.AppSettings.LanguageSettings.DefaultCulture);
                opts.SupportedCultures = supportedCultures;
                opts.SupportedUICultures = supportedCultures;
            });
        }
    }
}
