using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Reflection;
using PelveTix.Auth.Contract.Definitions.AppConfigs;
using PelveTix.Auth.Contract.Definitions.TenantConfigs;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Data.Foundation;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Dependencies;
using PelveTix.Shared.Server.Jobs;
using PelveTix.Shared.Server.Services.Menu;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// These are the list of items that any module (assembly) can setup new/change existing components
/// DEPRECATED:
/// NEVER use AppConfig outside from Assembly ReadStaticConfig... IMPORTANT !!!
/// </summary>
public class ConfigurationItemsContainer
{
    /// <summary>
    /// List of server assemblies to be loaded by the runtime environment
    /// </summary>
    public IList<Assembly> ServerAssemblies;

    /// <summary>
    /// List of gdpr assemblies to be loaded by the runtime environment
    /// </summary>
    public IList<Assembly> GdprAssemblies;

    /// <summary>
    /// List of all database resolvers
    /// </summary>
    public readonly IList<IDatabaseResolver> DatabaseResolvers;

    /// <summary>
    /// List of all database update configure
    /// </summary>
    public readonly IList<IDatabaseUpdateConfigure> DatabaseUpdateConfigure;

    /// <summary>
    /// List of all dependency resolvers
    /// </summary>
    public readonly IList<IDependencyResolver> DependencyResolvers;

    /// <summary>
    /// List of all menu layers, in other word adding new menues to the system
    /// </summary>
    public readonly IList<MenuLayerBase> MenuLayers;

    /// <summary>
    /// List of all AppConfig definitions
    /// </summary>
    public readonly IList<IAppConfigDefinition> AppConfigDefinitions;

    /// <summary>
    /// List of all auth in memory data in the system
    /// </summary>
    public readonly IList<IAuthInMemoryTestData> AuthInMemoryTestDataList;

    /// <summary>
    /// List of all job schedulers that is defined in the system
    /// </summary>
    public readonly IList<IJobScheduler> JobSchedulers;

    /// <summary>
    /// The foundation data injectors
    /// </summary>
    public readonly IList<IFoundationDataInjector> FoundationDataInjectors;

    /// <summary>
    /// All demo test data setups
    /// </summary>
    public readonly IList<IDemoTestDataSetup> DemoTestDataSetups;

    /// <summary>
    /// All routing definitions
    /// </summary>
    public readonly IList<IRoutingDefinition> RoutingDefinitions;

    /// <summary>
    /// List of tenant config definitions
    /// </summary>
    public readonly IList<INetCoreTenantConfigDefinition> TenantConfigDefinitions;

    /// <summary>
    /// List of user config definitions
    /// </summary>
    public readonly IList<IUserConfigDefinitions> UserConfigDefinitions;

    /// <summary>
    /// This can be used to configure the startup of the application
    /// </summary>
    public readonly IList<IStartupConfigure> StartupConfigure;

    /// <summary>
    /// List of setting setups by each module
    /// </summary>
    public readonly IList<ISettingSetup> SettingSetups;

    /// <summary>
    /// List of all custom policies
    /// IMPORTANT: This is for all new controller Api's, ASPX Pages policies will NEVER be added here
    /// </summary>
    public readonly IList<ICustomPolicy> CustomPolicies;


    /// <summary>
    /// Every list starts empty, so modules can add items without null checks. AssemblyBootstrap
    /// passes this container to each startup instruction.
    /// </summary>
    public ConfigurationItemsContainer()
    {
        // Only the two assembly lists can be replaced. The other fields are readonly, so modules
        // change their contents but not the lists themselves.
        this.ServerAssemblies = new List<Assembly>();
        this.GdprAssemblies = new List<Assembly>();
        this.DatabaseResolvers = new List<IDatabaseResolver>();
        this.DatabaseUpdateConfigure = new List<IDatabaseUpdateConfigure>();
        this.DependencyResolvers = new List<IDependencyResolver>();
        this.MenuLayers = new List<MenuLayerBase>();
        this.AppConfigDefinitions = new List<IAppConfigDefinition>();
        this.AuthInMemoryTestDataList = new List<IAuthInMemoryTestData>();
        this.JobSchedulers = new List<IJobScheduler>();
        this.FoundationDataInjectors = new List<IFoundationDataInjector>();
        this.DemoTestDataSetups = new List<IDemoTestDataSetup>();
        this.RoutingDefinitions = new List<IRoutingDefinition>();
        this.TenantConfigDefinitions = new List<INetCoreTenantConfigDefinition>();
        this.UserConfigDefinitions = new List<IUserConfigDefinitions>();
        this.StartupConfigure = new List<IStartupConfigure>();
        this.SettingSetups = new List<ISettingSetup>();
        this.CustomPolicies = new List<ICustomPolicy>();
    }
}
