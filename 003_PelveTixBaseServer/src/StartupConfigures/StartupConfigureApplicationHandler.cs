using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures;

/// <summary>
/// Collects the application (pipeline) steps of the startup, classes and delegates alike, and runs
/// them in ascending sort order, so a step's place in the pipeline follows its sort order and not
/// the order it was added in.
/// </summary>
public class StartupConfigureApplicationHandler
{
    private const string ModuleName = "Base";

    private readonly List<IStartupConfigureApplication> _startupConfigureApplications = new();
    private readonly StartupConfigureApplicationParams _startupConfigureApplicationParams;
    private readonly ILogger _logger;

    public StartupConfigureApplicationHandler(IApplicationBuilder applicationBuilder, ConfigHandler configEntitiesHandler,
        ConfigurationItemsContainer configurationItemsContainer, ApplicationConfig selectedAuthApplication,
        IEnvironmentHandler environmentHandler, AppSettings appSettings, string defaultConnectionString,
        CancellationToken cancellationToken)
    {
        var loggerFactory = applicationBuilder.ApplicationServices.GetRequiredService<ILoggerFactory>();
        _logger = loggerFactory.CreateLogger<StartupConfigureApplicationHandler>();

        _startupConfigureApplicationParams = new StartupConfigureApplicationParams
        {
            ApplicationBuilder = applicationBuilder,
            ConfigEntitiesHandler = configEntitiesHandler,
            ConfigurationItemsContainer = configurationItemsContainer,
            SelectedAuthApplication = selectedAuthApplication,
            LoggerFactory = loggerFactory,
            EnvironmentHandler = environmentHandler,
            AppSettings = appSettings,
            DefaultConnectionString = defaultConnectionString,
            CancellationToken = cancellationToken,
        };
    }

    public void AddApplicationClass<T>() where T : IStartupConfigureApplication, new()
    {
        _startupConfigureApplications.Add(new T());
    }

    /// <summary>
    /// Adds a step whose work is the given action, placed by its sort order like any class step.
    /// </summary>
    public void AddApplicationDelegate(string name, double sortOrder, Action action)
    {
        _startupConfigureApplications.Add(new DelegateStartupConfigureApplication(name, sortOrder, action));
    }

    public void AddApplicationRange(IEnumerable<IStartupConfigureApplication> startupConfigureApplications)
    {
        if (startupConfigureApplications != null)
        {
            _startupConfigureApplications.AddRange(startupConfigureApplications);
        }
    }

    /// <summary>
    /// Validates and runs every added step in execution order and returns the steps in that
    /// order. A step without name, module name or a positive sort order stops the startup.
    /// </summary>
    public IEnumerable<IStartupConfigureApplication> ConfigureApplications()
    {
        var sortedStartupConfigureApplications = SharedConfigSortableHelper.GetItemsInExecutionOrder(_startupConfigureApplications);

        foreach (var startupConfigureApplication in sortedStartupConfigureApplications)
        {
            _startupConfigureApplicationParams.CancellationToken.ThrowIfCancellationRequested();

            SharedConfigSortableHelper.Validate(_logger, ConfigSortableType.StartupConfigureApplication, startupConfigureApplication);
            startupConfigureApplication.Configure(_startupConfigureApplicationParams);
            SharedConfigSortableHelper.LogConfigured(_logger, ConfigSortableType.StartupConfigureApplication, startupConfigureApplication);
        }

        return sortedStartupConfigureApplications;
    }

    /// <summary>
    /// An application step made from a name, a sort order and an action.
    /// </summary>
    private sealed class DelegateStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
    {
        private readonly string _name;
        private readonly double _sortOrder;
        private readonly Action _action;

        public DelegateStartupConfigureApplication(string name, double sortOrder, Action action)
        {
            _name = name;
            _sortOrder = sortOrder;
            _action = action;
        }

        public string GetModuleName() => ModuleName;

        public string GetName() => _name;

        public double GetSortOrder() => _sortOrder;

        public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
        {
            _action();
        }
    }
}
