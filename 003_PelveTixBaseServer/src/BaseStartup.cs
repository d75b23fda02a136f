/*
 * Builds the web host's service registrations and request pipeline out of ordered startup steps.
 * ConfigureServices registers the shared settings, the environment handler and the selected auth
 * application. It then queues the built-in service steps and those each StartupConfigure item
 * contributes, runs them, and keeps the result in a static field. Configure does the same for
 * pipeline steps, mixing step classes with named delegates that each carry a numeric sort order,
 * which the file's own comments treat as the pipeline position. ConfigureServices has to run
 * first, because Configure hands both stored step lists to a registration handler that it starts
 * in the background.
 */
using PelveTix.Base.Server.Code.Environments;
using PelveTix.Base.Server.Configuration;
using PelveTix.Base.Server.Hubs;
using PelveTix.Base.Server.StartupConfigures;
using PelveTix.Base.Server.StartupConfigures.Applications;
using PelveTix.Base.Server.StartupConfigures.Services;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.Code.Logging.Memory;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.StartupConfigures;
using PelveTix.Shared.Server.GraphQL.Actions;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using PelveTix.Base.Server.Components;

using Microsoft.IdentityModel.Logging;
using Microsoft.Extensions.FileProviders;
using PelveTix.Base.Server.StartupConfigures.Services.Auth;

namespace PelveTix.Base.Server;

public class BaseStartup
{
    /// <summary>
    /// Category name given to the in-memory logger that ConfigureServices creates for the startup
    /// steps.
    /// </summary>
    public const string MemoryLoggerName = "BaseStartupMemoryLogger";

    /// <summary>
    /// Set by ConfigureServices and read by Configure. Being static, it carries the service step
    /// list from one call to the other, and it stays null until ConfigureServices has finished.
    /// </summary>
    private static IEnumerable<IStartupConfigureService>? _configuredServices;
    /// <summary>
    /// Pipeline steps returned by the application handler, handed to the background registration
    /// together with the service steps.
    /// </summary>
    private static IEnumerable<IStartupConfigureApplication>? _configuredApplications;

    public static void ConfigureServices(IServiceCollection services, IConfiguration configuration, IWebHostEnvironment environment, ConfigurationItemsContainer configurationItemsContainer)
    {
        // The filter returns true for every category and level, so this logger keeps every
        // message; it is passed to the auth helper and to the service handler.
        MemoryLoggerProvider memoryLoggerProvider = new MemoryLoggerProvider((s, level) => true);
        ILogger baseStartupMemoryLogger = memoryLoggerProvider.CreateLogger(MemoryLoggerName);

        var appSettings = AppSettingsHelper.GetAppSettings();
        services.AddSingleton(appSettings);

        // Declared as the interface, so the AddSingleton call below registers it under
        // IModuleAppSettings. Name is the full type name of AppSettings, and Settings is the
        // instance registered just above.
        IModuleAppSettings moduleAppSettings = new BaseModuleAppSettings()
        {
            Name = typeof(AppSettings).FullName!,
            Settings = appSettings
        };
        services.AddSingleton(moduleAppSettings);

        // Chosen from the hosting environment; Configure builds its own handler the same way
        // instead of resolving this singleton.
        var environmentHandler = EnvironmentHandlerFactory.Create(environment);
        services.AddSingleton(environmentHandler);

        // The auth definitions are read before the service handler is built, because the selected
        // auth application is one of its constructor arguments. Both helpers also receive the
        // service collection itself.
        var authDefinitionMaster = AuthStartupConfigureServiceHelper.GetAuthDefinitionMaster(services, configurationItemsContainer, baseStartupMemoryLogger, appSettings.AuthInMemorySettings);
        var authApplication = AuthStartupConfigureServiceHelper.GetSelectedAuthApplication(services, appSettings, authDefinitionMaster);

        services.AddSingleton(configurationItemsContainer);

        // Registered by its declared type, IConfiguration.
        services.AddSingleton(configuration);

        // The handler receives the DefaultConnection string, the startup logger, the settings and
        // the auth application alongside the container. Steps are only queued by the Add calls;
        // ConfigureServices at the end runs them.
        StartupConfigureServiceHandler startupConfigureServiceHandler = new StartupConfigureServiceHandler(services, environment, configurationItemsContainer, configuration.GetConnectionString("DefaultConnection")!, baseStartupMemoryLogger, appSettings, authApplication, configuration);
        startupConfigureServiceHandler.AddServiceClass<CorsStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<DataProtectionStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<LocalizationStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<MvcStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<SignalRStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<ACCStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<DatabaseStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<HangfireStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<DependencyStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<ApiStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<AuthModeStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<WindowsAuthStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<ClaimsTranformationStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<RegisterApplicationPoliciesConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<FileStorageStartupConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<JournalConfigureService>();
        startupConfigureServiceHandler.AddServiceClass<RazorComponentsStartupConfigureService>();
        // GraphQL's service step takes its sort order as a value (after the API step).
        startupConfigureServiceHandler.AddServiceRange(new IStartupConfigureService[] { new GraphQLStartupConfigureService { SortOrder = 1.95 } });

        // Each StartupConfigure item adds its own service steps after the built-in ones; their
        // sort orders decide where they fall among them.
        foreach (var configuration_item in configurationItemsContainer.StartupConfigure)
        {
            startupConfigureServiceHandler.AddServiceRange(configuration_item.GetConfigureServices());
        }
        // Runs the collected steps and keeps the returned list for Configure.
        _configuredServices = startupConfigureServiceHandler.ConfigureServices();
    }

    public static void Configure(IApplicationBuilder app, IWebHostEnvironment environment, ConfigHandler configEntitiesHandler, IConfiguration configuration, ConfigurationItemsContainer configurationItemsContainer, ApplicationConfig authApplication)
    {
        // Settings and the environment handler are fetched again here, since Configure has no
        // access to the locals of ConfigureServices.
        var appSettings = AppSettingsHelper.GetAppSettings();
        var environmentHandler = EnvironmentHandlerFactory.Create(environment);

        // The null-forgiving lookup expects the host to have registered IHostApplicationLifetime.
        // Its ApplicationStopping token goes to the handler and to the background registration.
        var hostApplicationLifetime = app.ApplicationServices.GetService<IHostApplicationLifetime>()!;

        StartupConfigureApplicationHandler startupConfigureApplicationHandler = new StartupConfigureApplicationHandler(app, configEntitiesHandler, configurationItemsContainer, authApplication, environmentHandler, appSettings, configuration.GetConnectionString("DefaultConnection")!, hostApplicationLifetime.ApplicationStopping);

        startupConfigureApplicationHandler.AddApplicationClass<DefaultSettingStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationClass<LogStartupConfigureApplication>();
        startupConfigureApplicationHandler.AddApplicationClass<ConfigEntitiesStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationClass<CorsStartupConfigureApplication>();
        startupConfigureApplicationHandler.AddApplicationClass<DataProtectionStartupConfigureApplication>();

        // Routing at 1.5 must come before the auth delegate at 1.6 and the endpoints at 1.65.
        // UseAuthorization and UseEndpoints depend on the endpoint that UseRouting selects.
        startupConfigureApplicationHandler.AddApplicationDelegate(
            "RoutingDelegateStartupConfigureApplication", 1.5,
            () =>
            {
                app.UseRouting();

                return;
            });

        startupConfigureApplicationHandler.AddApplicationDelegate(
            "AuthDelegateStartupConfigureApplication", 1.6,
            () =>
            {
                // Authentication must come before authorization and antiforgery so that policies
                // and token checks see the signed-in user.
                app.UseAuthentication();
                app.UseAuthorization();

                app.UseAntiforgery();

                return;
            });

        startupConfigureApplicationHandler.AddApplicationDelegate(
            "EndpointsDelegateStartupConfigureApplication", 1.65,
            () =>
            {
                // A single step maps the journal SignalR hub at /journalHub, the Razor component
                // root App with interactive server rendering, Razor Pages, and BaseSchema at
                // /graphql.
                app.UseEndpoints(endpoints =>
                {
                    endpoints.MapHub<JournalHub>("/journalHub");
                    endpoints.MapRazorComponents<App>()
                        .AddInteractiveServerRenderMode();
                    endpoints.MapRazorPages();
                    endpoints.MapGraphQL<BaseSchema>("/graphql");
                });

                return;
            });

        startupConfigureApplicationHandler.AddApplicationClass<RegisterMiddleWareStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationDelegate("ErrorHandlingDelegateStartupConfigureApplication", 1.8,
            () =>
            {
                // Built once when this step runs; the middleware below captures it and uses it for
                // every request.
                ErrorPageHelper errorPageHelper = new ErrorPageHelper(configurationItemsContainer);

                // GetMode is the project's own environment check. Any mode other than Production
                // gets the detailed exception page, and Production gets the configured error page.
                if (environment.GetMode() != EnvironmentMode.Production)
                {
                    app.UseDeveloperExceptionPage();
                }
                else
                {
                    app.UseExceptionHandler(errorPageHelper.GetErrorExceptionPage());
                }

                // After the rest of the pipeline has run, a response of exactly 404 or 500 that has
                // not started runs the downstream pipeline again with the path rewritten to the
                // error page. Other status codes and started responses (an API's own 404 body, an
                // exception page already sent) pass through. Both checks run in sequence, so a 404
                // page that itself ends in an unstarted 500 is then replaced by the 500 page.
                app.Use(async (context, next) =>
                    {
                        await next();

                        if (context.Response.StatusCode == 404 && !context.Response.HasStarted)
                        {
                            context.Request.Path = errorPageHelper.GetError404Page();
                            await next();
                        }

                        if (context.Response.StatusCode == 500 && !context.Response.HasStarted)
                        {
                            context.Request.Path = errorPageHelper.GetError500Page();
                            await next();
                        }
                        return;
                    }
                );

                return;
            });

        startupConfigureApplicationHandler.AddApplicationClass<DatabaseUpdateStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationClass<ApiStartupConfigureApplication>();
        startupConfigureApplicationHandler.AddApplicationClass<DatainjectorStartupConfigureApplication>();
        // The search and advanced filter indexes are created once, after the database is up.
        startupConfigureApplicationHandler.AddApplicationRange(new IStartupConfigureApplication[] { new SearchFilterStartupConfigureApplication { SortOrder = 2.15 } });

        // Serves the storage's public folder under the request path that the configuration handler
        // returns. Directory listing follows EnableDirectoryBrowsing in both modes.
        startupConfigureApplicationHandler.AddApplicationDelegate("FileStorageDirectoryBrowsingDelegateStartupConfigureApplication", 2.2,
            () =>
            {
                // When storage is disabled, or the mode is neither PhysicalFile nor AzureBlob, no public
                // file route is added.
                if (appSettings.FileStorageSettings.Enabled)
                {
                    var fileStorageConfigurationHandler = FileStorageConfigurationHandlerFactory.Create(appSettings);

                    if (appSettings.FileStorageSettings.FileStorageModeType == FileStorageModeType.PhysicalFile)
                    {
                        var files_public_path = fileStorageConfigurationHandler.GetPublicFolder();

                        app.UseFileServer(new FileServerOptions()
                        {
                            FileProvider = new PhysicalFileProvider(
                                files_public_path
                            ),
                            RequestPath = new PathString(fileStorageConfigurationHandler.GetPublicFolderRequestPath()),
                            EnableDirectoryBrowsing = appSettings.FileStorageSettings.EnableDirectoryBrowsing
                        });
                    }
                    else if (appSettings.FileStorageSettings.FileStorageModeType == FileStorageModeType.AzureBlob)
                    {

                        // GetRequiredService throws if no AzureBlobFileProvider is registered, so
                        // AzureBlob mode depends on a service step having added it.
                        var azureBlobFileProvider = app.ApplicationServices.GetRequiredService<Code.FileStorage.AzureBlob.AzureBlobFileProvider>();

                        app.UseFileServer(new FileServerOptions()
                        {
                            FileProvider = azureBlobFileProvider,
                            RequestPath = new PathString(fileStorageConfigurationHandler.GetPublicFolderRequestPath()),
                            EnableDirectoryBrowsing = appSettings.FileStorageSettings.EnableDirectoryBrowsing
                        });
                    }
                }
            }
        );

        startupConfigureApplicationHandler.AddApplicationDelegate("HttpsRedirectionAndStaticFilesDelegateStartupConfigureApplication", 2.3,
            () =>
            {
                app.UseHttpsRedirection();
                // UseStaticFiles serves the web root; the storage public folder is served
                // separately by the step at 2.2.
                app.UseStaticFiles();
            }
        );

        // Before routing (1.5), so the requests that the endpoints answer (pages, the Blazor hub) get the culture.
        startupConfigureApplicationHandler.AddApplicationDelegate("LocalizationCultureDelegateStartupConfigureApplication", 1.45,
            () =>
            {
                var options = app.ApplicationServices.GetService<Microsoft.Extensions.Options.IOptions<RequestLocalizationOptions>>();
                // First throws if the options hold no cookie culture provider, so one must be in
                // the list. IOptions is a singleton whose Value is created once, so the renamed
                // cookie is the one the options passed to UseRequestLocalization below use.
                var cookieProvider = options!.Value.RequestCultureProviders
                                        .OfType<Microsoft.AspNetCore.Localization.CookieRequestCultureProvider>()
                                        .First();
                cookieProvider.CookieName = StartupConfigureAuthCookieHelper.GetCultureProviderCookieName(appSettings);
                app.UseRequestLocalization(app.ApplicationServices.GetService<Microsoft.Extensions.Options.IOptions<RequestLocalizationOptions>>()!.Value);
            }
        );

        startupConfigureApplicationHandler.AddApplicationClass<RoutingConfigureStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationClass<FilesStartupConfigureApplication>();
        startupConfigureApplicationHandler.AddApplicationClass<HangfireStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationClass<BundleCheckStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationClass<SettingStartupConfigureApplication>();

        startupConfigureApplicationHandler.AddApplicationClass<AuthUserConfigureApplication>();

        // Module items add their pipeline steps last; their sort orders place them among the
        // built-in steps.
        foreach (var configuration_item in configurationItemsContainer.StartupConfigure)
        {
            startupConfigureApplicationHandler.AddApplicationRange(configuration_item.GetConfigureApplications());
        }

        // Runs the queued steps and keeps the list for the registration handler.
        _configuredApplications = startupConfigureApplicationHandler.ConfigureApplications();

        // _configuredServices comes from the earlier ConfigureServices call; both lists go to the
        // handler as they stand.
        RegisteredStartupConfigureHandler registerStartupConfigureHandler = new RegisteredStartupConfigureHandler(app, configurationItemsContainer, _configuredServices, _configuredApplications);
        // Not awaited: registration runs on a thread-pool task while startup continues, and it
        // receives the stopping token so it can observe host shutdown.
        _ = Task.Run(() => RegisterStartupConfiguresAsync(registerStartupConfigureHandler, hostApplicationLifetime.ApplicationStopping));

        // This is a process-wide static switch. Outside Production, IdentityModel messages include
        // personal details such as token contents.
        IdentityModelEventSource.ShowPII = !environment.IsProduction();
    }

    /// <summary>
    /// Lets Task.Run start the awaited registration with the stopping token.
    /// </summary>
    private static async Task RegisterStartupConfiguresAsync(RegisteredStartupConfigureHandler registerStartupConfigureHandler, CancellationToken cancellationToken)
    {
        await registerStartupConfigureHandler.RegisterAsync(cancellationToken);
    }
}
