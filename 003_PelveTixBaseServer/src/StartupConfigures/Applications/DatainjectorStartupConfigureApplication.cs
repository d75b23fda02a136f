using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Injects the foundation data of every foundation data injector of the container, in execution
/// order, into the updated database. Each injector gets the same scope, config entities and
/// baseline date.
/// </summary>
public class DatainjectorStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// 2.1 runs after the database update (1.9), so the injectors write into the current schema.
    /// </summary>
    public double GetSortOrder() => 2.1;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetName());
        // Taken once, so every injector receives the same UTC time.
        var baselineDate = DateTime.UtcNow;

        // One scope serves all injectors. Its scoped services are shared across them and disposed
        // when this method returns.
        using var serviceScope = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope();

        var foundationDataInjectors = SharedConfigSortableHelper.GetItemsInExecutionOrder(startupConfigureApplicationParams.ConfigurationItemsContainer.FoundationDataInjectors.ToList());
        foreach (var foundationDataInjector in foundationDataInjectors)
        {
            // Cancellation is only noticed between injectors, not while one is injecting.
            startupConfigureApplicationParams.CancellationToken.ThrowIfCancellationRequested();

            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.FoundationDataInjector, foundationDataInjector);
            foundationDataInjector.Inject(serviceScope.ServiceProvider, startupConfigureApplicationParams.ConfigEntitiesHandler, logger, baselineDate);
            SharedConfigSortableHelper.LogInjected(logger, ConfigSortableType.FoundationDataInjector, foundationDataInjector);
        }
    }
}
