/*
 * Sets up routing, MVC controllers with views, and Razor Pages with runtime compilation. Every
 * assembly in ServerAssemblies is added as an application part, so its controllers and views are
 * discovered. Each such assembly is also added as an embedded file source, so Razor runtime
 * compilation can read views compiled into it. The sort order starts at 1.4 and can be changed
 * through SetSortOrder before startup services are ordered.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Server.StartupConfigures;


namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class MvcStartupConfigureService : IStartupConfigureService, IConfigSortable
    {
        private double _sortOrder = 1.4;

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
            return _sortOrder;
        }

        /// <summary>
        /// For example, SetSortOrder(2.0) makes GetSortOrder return 2.0, while SetSortOrder() or
        /// SetSortOrder(null) keeps the current value.
        /// </summary>
        public void SetSortOrder(double? sortOrder = null)
        {
            if (sortOrder != null)
            {
                _sortOrder = (double)sortOrder;
            }
        }

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            startupConfigureServiceParams.Services
                .AddRouting();
            
            // The models are written without nullable annotations: a non-nullable reference is not
            // thereby required.
            var mvcBuilder = startupConfigureServiceParams.Services
                .AddControllersWithViews(options => options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true);

            startupConfigureServiceParams.Services
                .AddRazorPages()
                .AddRazorRuntimeCompilation();

            var embeddedFileProviders = new List<EmbeddedFileProvider>();
            // In each loop pass, the assembly is added to the application part manager, and the
            // same builder options are applied again on the shared mvcBuilder.
            foreach (var assembly in startupConfigureServiceParams.ConfigurationItemsContainer.ServerAssemblies)
            {
                var assemblyPartName = assembly.GetName().Name;

                AssemblyPart assemblyPart = new AssemblyPart(assembly);
                mvcBuilder.ConfigureApplicationPartManager(x =>
                {
                    x.ApplicationParts.Add(assemblyPart);
                });

                // Controllers are resolved from the DI container. Suffix view localization picks
                // culture-specific views such as Index.sv.cshtml. With EnableEndpointRouting
                // false, MVC uses its own routing rather than endpoint routing.
                mvcBuilder.AddControllersAsServices()
                    .AddViewLocalization(LanguageViewLocationExpanderFormat.Suffix)
                    .AddDataAnnotationsLocalization()
                    .AddMvcOptions(options => { options.EnableEndpointRouting = false; });

                // The assembly name is used as the base namespace. Embedded resource names
                // beginning with it are then exposed as file paths relative to that prefix.
                embeddedFileProviders.Add(new EmbeddedFileProvider(assembly, assemblyPartName));
            }

            // The collected providers are only added when the runtime compilation options are
            // resolved, after the loop has filled the list.
            startupConfigureServiceParams.Services.Configure<Microsoft.AspNetCore.Mvc.Razor.RuntimeCompilation.MvcRazorRuntimeCompilationOptions>(options =>
            {
                foreach (var embeddedFileProvider in embeddedFileProviders)
                {
                    options.FileProviders.Add(embeddedFileProvider);
                }
            });
        }
    }
}
