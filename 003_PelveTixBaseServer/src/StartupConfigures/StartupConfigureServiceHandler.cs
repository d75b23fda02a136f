using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures;

/// <summary>
/// Collects the service steps of the startup and runs them in ascending sort order, whatever the
/// order they were added in. Every step gets the same parameters.
/// </summary>
public class StartupConfigureServiceHandler
{
    private readonly List<IStartupConfigureService> _startupConfigureServices = new();
    private readonly StartupConfigureServiceParams _startupConfigureServiceParams;
    private readonly ILogger _memoryLogger;

    public StartupConfigureServiceHandler(IServiceCollection services, IWebHostEnvironment environment,
        ConfigurationItemsContainer configurationItemsContainer, string defaultConnectionString, ILogger memoryLogger,
        AppSettings appSettings, ApplicationConfig selectedAuthApplication, IConfiguration configuration)
    {
        _memoryLogger = memoryLogger;
        _startupConfigureServiceParams = new StartupConfigureServiceParams
        {
            Services = services,
            EnvironmentMode = environment.GetMode(),
            ConfigurationItemsContainer = configurationItemsContainer,
            DefaultConnectionString = defaultConnectionString,
            MemoryLogger = memoryLogger,
            AppSettings = appSettings,
            SelectedAuthApplication = selectedAuthApplication,
            Configuration = configuration,
            Environment = environment,
        };
    }

    public void AddServiceClass<T>() where T : IStartupConfigureService, new()
    {
        _startupConfigureServices.Add(new T());
    }

    public void AddServiceRange(IEnumerable<IStartupConfigureService> startupConfigureServices)
    {
        if (startupConfigureServices != null)
        {
            _startupConfigureServices.AddRange(startupConfigureServices);
        }
    }

    /// <summary>
    /// Validates and runs every added step in execution order and returns the steps in that
    /// order. A step without name, module name or a positive sort order stops the startup.
    /// </summary>
    public IEnumerable<IStartupConfigureService> ConfigureServices()
    {
        var sortedStartupConfigureServices = SharedConfigSortableHelper.GetItemsInExecutionOrder(_startupConfigureServices);

        foreach (var startupConfigureService in sortedStartupConfigureServices)
        {
            SharedConfigSortableHelper.Validate(_memoryLogger, ConfigSortableType.StartupConfigureService, startupConfigureService);
            startupConfigureService.ConfigureService(_startupConfigureServiceParams);
            SharedConfigSortableHelper.LogConfigured(_memoryLogger, ConfigSortableType.StartupConfigureService, startupConfigureService);
        }

        return sortedStartupConfigureServices;
    }
}
