using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

/// <summary>
/// Registers the services of every dependency resolver of the container, in execution order.
/// </summary>
public class DependencyStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// 1.8 runs after the database contexts are registered (1.6).
    /// </summary>
    public double GetSortOrder() => 1.8;

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        var logger = startupConfigureServiceParams.MemoryLogger;

        // Resolvers register in execution order. Where two register the same service, a later
        // single resolve gets the last registration.
        var dependencyResolvers = SharedConfigSortableHelper.GetItemsInExecutionOrder(startupConfigureServiceParams.ConfigurationItemsContainer.DependencyResolvers.ToList());
        foreach (var dependencyResolver in dependencyResolvers)
        {
            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.DependencyResolver, dependencyResolver);
            dependencyResolver.Register(startupConfigureServiceParams.Services, startupConfigureServiceParams.EnvironmentMode);
            SharedConfigSortableHelper.LogRegistered(logger, ConfigSortableType.DependencyResolver, dependencyResolver);
        }
    }
}
