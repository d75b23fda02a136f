using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Base.Server.Configuration;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server;

/// <summary>
/// Startup class of the Base module. It fills the configuration items container through the
/// module's startup instructions and hands on to BaseStartup.
/// </summary>
public class Startup
{
    private readonly IConfiguration _configuration;
    private readonly IWebHostEnvironment _environment;
    private readonly ConfigurationItemsContainer _configurationItemsContainer;

    public Startup(IConfiguration configuration, IWebHostEnvironment environment)
    {
        _configuration = configuration;
        _environment = environment;

        _configurationItemsContainer = new ConfigurationItemsContainer();
        AssemblyBootstrap.ExecuteStartupInstructions(_configurationItemsContainer, new IStartupInstruction[] { new BaseStartupInstruction(configuration) });
    }

    public void ConfigureServices(IServiceCollection services)
    {
        BaseStartup.ConfigureServices(services, _configuration, _environment, _configurationItemsContainer);
    }

    /// <summary>
    /// The config entities handler and the selected auth application come from the container,
    /// where ConfigureServices registered them.
    /// </summary>
    public void Configure(IApplicationBuilder app, ConfigHandler configEntitiesHandler, ApplicationConfig authApplication)
    {
        BaseStartup.Configure(app, _environment, configEntitiesHandler, _configuration, _configurationItemsContainer, authApplication);
    }
}
