using Microsoft.Extensions.Configuration;
using PelveTix.Base.Core.Configuration;
using PelveTix.Base.Core.Data.DataImporters.Demo;
using PelveTix.Base.Core.Data.DataImporters.Foundation;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Definitions.TestData;
using PelveTix.Base.Server.Code.Settings;
using PelveTix.Base.Server.Dependencies;
using PelveTix.Base.Server.Jobs;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Sqlite;

namespace PelveTix.Base.Server.Configuration;

/// <summary>
/// Startup instruction of the Base module: adds the module's assemblies and every plug-in the
/// module and the shared parts define to the configuration items container.
/// </summary>
public class BaseStartupInstruction : IStartupInstruction
{
    /// <summary>
    /// Root settings key that names the database provider. "Sqlite" replaces the SQL Server
    /// database resolver and update configure with the SQLite ones; any other value or none keeps
    /// SQL Server.
    /// </summary>
    public const string DatabaseProviderKey = "DatabaseProvider";

    private readonly IConfiguration _configuration;

    public BaseStartupInstruction(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public void Execute(ConfigurationItemsContainer container)
    {
        // Registers this server assembly for the module's server-side scanning.
        container.ServerAssemblies.Add(typeof(BaseStartupInstruction).Assembly);
        // GDPR registration uses the assembly that holds BaseDatabaseResolver, not this server
        // assembly.
        container.GdprAssemblies.Add(typeof(BaseDatabaseResolver).Assembly);

        // Exactly one resolver and update configure pair is added, so the provider choice applies
        // to the whole module.
        if (SqliteDatabaseResolver.IsRequested(_configuration[DatabaseProviderKey]))
        {
            container.DatabaseResolvers.Add(new SqliteDatabaseResolver());
            container.DatabaseUpdateConfigure.Add(new SqliteDatabaseUpdateConfigure());
        }
        else
        {
            container.DatabaseResolvers.Add(new BaseDatabaseResolver());
            // The shared-core update configure wraps the Base one only on SQL Server; the SQLite
            // branch adds no such wrapper.
            container.DatabaseUpdateConfigure.Add(new SharedCoreDatabaseUpdateConfigure(new BaseDatabaseUpdateConfigure()));
        }

        container.DependencyResolvers.Add(new BaseDependencyResolver());

        // One layer per admin menu. Each layer adds links only to the menu it was built for.
        container.MenuLayers.Add(new BaseMenuLayer("MAIN"));
        container.MenuLayers.Add(new BaseMenuLayer("SYSTEM"));
        container.MenuLayers.Add(new BaseMenuLayer("DEVELOPER"));
        container.MenuLayers.Add(new BaseMenuLayer("PROFILE"));

        container.AppConfigDefinitions.Add(new SharedAppConfigDefinition());

        container.AuthInMemoryTestDataList.Add(new BaseAuthInMemoryTestData());
        container.AuthInMemoryTestDataList.Add(new BaseSampleAuthInMemoryTestData());

        container.JobSchedulers.Add(new BaseJobScheduler());

        // Injectors go into the container in the order listed here.
        container.FoundationDataInjectors.Add(new BaseFoundationDataInjector());
        container.FoundationDataInjectors.Add(new BaseFoundationSettingDataInjector());
        container.FoundationDataInjectors.Add(new BaseFoundationFieldKeysDataInjector());
        container.FoundationDataInjectors.Add(new BaseFoundationFileStorageDataInjector());
        container.FoundationDataInjectors.Add(new BaseFoundationSimpleUserDataInjector());
        container.FoundationDataInjectors.Add(new BaseFoundationInMemoryDataInjector());
        container.FoundationDataInjectors.Add(new BaseFoundationDemoTestDataInjector());

        container.DemoTestDataSetups.Add(new BaseDemoDoNothingDataSetup());
        container.DemoTestDataSetups.Add(new BaseTestDoNothingDataSetup());

        container.RoutingDefinitions.Add(new BaseRoutingDefinition());

        container.TenantConfigDefinitions.Add(new SharedVPTenantConfigDefinition());

        container.SettingSetups.Add(new BaseSettingSetup());
    }
}
