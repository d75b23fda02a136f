/*
 * Holds the dependencies that demo test data jobs need: app settings, the service provider, the
 * environment handler, a logger and the demo test data setup collection. Dependency injection
 * supplies them through the constructor, and they are exposed as read-only properties with no
 * extra logic.
 */
using PelveTix.Base.Core.Data.DataImporters.Demo;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Configuration;
using System;
using Microsoft.Extensions.Logging;

namespace PelveTix.Base.Server.Jobs.DemoTestData;

public class DemoTestGeneralJobParams
{
    private readonly AppSettings _appSettings;
    private readonly IServiceProvider _serviceProvider;
    private readonly IEnvironmentHandler _environmentHandler;
    private readonly ILogger _logger;
    private readonly IDemoTestDataSetupCollection _demoTestDataSetupCollection;

    /// <summary>
    /// The logger is requested as ILogger&lt;DemoTestGeneralJobParams&gt;, so its category is this
    /// class's name. It is stored and exposed as a plain ILogger.
    /// </summary>
    public DemoTestGeneralJobParams(
        AppSettings appSettings,
        IServiceProvider serviceProvider,
        IEnvironmentHandler environmentHandler,
        ILogger<DemoTestGeneralJobParams> logger,
        IDemoTestDataSetupCollection demoTestDataSetupCollection
    )
    {
        _appSettings = appSettings;
        _serviceProvider = serviceProvider;
        _environmentHandler = environmentHandler;
        _logger = logger;
        _demoTestDataSetupCollection = demoTestDataSetupCollection;
    }

    public AppSettings AppSettings
    {
        get { return _appSettings; }
    }

    public IServiceProvider ServiceProvider
    {
        get { return _serviceProvider; }
    }

    public IEnvironmentHandler EnvironmentHandler
    {
        get { return _environmentHandler; }
    }

    public ILogger Logger
    {
        get { return _logger; }
    }

    /// <summary>
    /// Exposes the injected collection as received; it is not copied.
    /// </summary>
    public IDemoTestDataSetupCollection DemoTestDataSetupCollection
    {
        get { return _demoTestDataSetupCollection; }
    }
}
