/*
 * Gathers the host's startup extension points into one flat list of item models and saves that
 * list in a single call to a registered-item service. The items come from three sources:
 * configurators passed to the constructor, collections resolved from the application's service
 * provider, and the lists held in a configuration container. Each model is tagged with its
 * category, that category's sort order and the namespace of the item's runtime type. A failed save
 * is logged as errors and nothing is thrown. A successful save is logged with its added, modified
 * and deleted counts.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.Definitions.AppConfigs;
using PelveTix.Auth.Contract.Definitions.TenantConfigs;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Data.Foundation;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.Models.RegisteredStartupConfigureItem;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Dependencies;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.StartupConfigures;
using PelveTix.Shared.Core.Code.RegisterUser;
using PelveTix.Shared.Core.Helpers;

namespace PelveTix.Base.Server.StartupConfigures;

/// <summary>
/// Built once per startup from a configured application builder. The constructor resolves services
/// from ApplicationServices right away, so that provider must already be built.
/// </summary>
public class RegisteredStartupConfigureHandler
{
    /// <summary>
    /// Root provider taken from the application builder. RegisterAsync resolves the importer,
    /// filter, executor and provider collections from it when it runs, not when this object is
    /// constructed.
    /// </summary>
    private IServiceProvider _serviceProvider;
    private IRegisteredStartupConfigureItemService _registeredStartupConfigureItemService;
    private ConfigurationItemsContainer _configurationItemsContainer;
    private IEnumerable<IStartupConfigureService> _startupConfigureServices;
    private IEnumerable<IStartupConfigureApplication> _startupConfigureApplications;
    private ILogger _logger;

    public RegisteredStartupConfigureHandler(IApplicationBuilder applicationBuilder,
        ConfigurationItemsContainer configurationItemsContainer,
        IEnumerable<IStartupConfigureService> startupConfigureServices,
        IEnumerable<IStartupConfigureApplication> startupConfigureApplications)
    {
        _serviceProvider = applicationBuilder.ApplicationServices;
        // GetService returns null when the type is not registered. This service must be
        // registered, or RegisterAsync fails when it reaches SaveAsync.
        _registeredStartupConfigureItemService = _serviceProvider.GetService<IRegisteredStartupConfigureItemService>();
        _configurationItemsContainer = configurationItemsContainer;
        _startupConfigureServices = startupConfigureServices;
        _startupConfigureApplications = startupConfigureApplications;
        // The logger category is this fixed string rather than a generic type argument. The error
        // and debug output of RegisterAsync appears under that name.
        _logger = _serviceProvider.GetService<ILoggerFactory>().CreateLogger("RegisteredStartupConfigureHandler");
    }

    /// <summary>
    /// All Startup Configure Actions list
    /// </summary>
    public async Task RegisterAsync(CancellationToken cancellationToken = default)
    {
        // Cancellation is checked once here and then only passed on to SaveAsync. Building the
        // list below does not observe the token.
        cancellationToken.ThrowIfCancellationRequested();

        // The order of the AddRange calls only fixes the position in this list. The ordering value
        // that travels with each model comes from GetSortableOrderByType for its category.
        var models = new List<RegisteredStartupConfigureItemModel>();

        // Each model holds the instance, its category, the category's order value and the
        // namespace of its runtime type. All items of one category therefore share an order value.
        // For example, two startup configure services both get the StartupConfigureService value
        // and differ only by instance and namespace.
        models.AddRange(_startupConfigureServices.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.StartupConfigureService,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.StartupConfigureService),
            x.GetType().Namespace)).ToList());

        models.AddRange(_startupConfigureApplications.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.StartupConfigureApplication,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.StartupConfigureApplication),
            x.GetType().Namespace)).ToList());

        // With the standard container, asking for IEnumerable of a service type gives an empty
        // sequence when nothing is registered. In that case ToList yields an empty list and no
        // importer models are added.
        var applicationConfigImporters = _serviceProvider
           .GetService<IEnumerable<IApplicationConfigImporter>>().ToList();

        models.AddRange(applicationConfigImporters.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.ApplicationConfigImporter,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.ApplicationConfigImporter),
            x.GetType().Namespace)).ToList());

        var tenantConfigImporters = _serviceProvider
            .GetService<IEnumerable<ITenantConfigImporter>>().ToList();

        models.AddRange(tenantConfigImporters.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.TenantConfigImporter,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.TenantConfigImporter),
            x.GetType().Namespace)).ToList());

        var userConfigImporters = _serviceProvider
            .GetService<IEnumerable<IUserConfigImporter>>().ToList();

        models.AddRange(userConfigImporters.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.UserConfigImporter,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.UserConfigImporter),
            x.GetType().Namespace)).ToList());

        // From here to the setting setups, the items come from lists held by the configuration
        // container, not from the service provider.
        models.AddRange(_configurationItemsContainer.DatabaseResolvers.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.DatabaseResolver,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.DatabaseResolver),
            x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.DatabaseUpdateConfigure.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.DatabaseConfigure,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.DatabaseConfigure),
            x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.DependencyResolvers.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.DependencyResolver,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.DependencyResolver),
            x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.AppConfigDefinitions.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.AppConfigDefinition,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.AppConfigDefinition),
            x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.AuthInMemoryTestDataList.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.AuthInMemoryTestData,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.AuthInMemoryTestData),
            x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.FoundationDataInjectors.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.FoundationDataInjector,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.FoundationDataInjector),
            x.GetType().Namespace)).ToList());

        // Demo setups are the only category here that passes a fifth argument: the setup's status
        // type, cast to int. This lets the saved item record that status next to the category
        // data.
        models.AddRange(_configurationItemsContainer.DemoTestDataSetups.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.DemoTestDataSetup,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.DemoTestDataSetup),
            x.GetType().Namespace, (int)x.DemoTestStatusType)).ToList());

        // The category here is RoutingDefinitions, plural, unlike the singular names of the other
        // categories. It is used as written.
        models.AddRange(_configurationItemsContainer.RoutingDefinitions.Select(x => new RegisteredStartupConfigureItemModel(x,
           ConfigSortableType.RoutingDefinitions,
           SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.RoutingDefinitions),
           x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.TenantConfigDefinitions.Select(x => new RegisteredStartupConfigureItemModel(x,
           ConfigSortableType.TenantConfigDefinition,
           SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.TenantConfigDefinition),
           x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.UserConfigDefinitions.Select(x => new RegisteredStartupConfigureItemModel(x,
           ConfigSortableType.UserConfigDefinition,
           SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.UserConfigDefinition),
           x.GetType().Namespace)).ToList());

        models.AddRange(_configurationItemsContainer.SettingSetups.Select(x => new RegisteredStartupConfigureItemModel(x,
           ConfigSortableType.SettingSetup,
           SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.SettingSetup),
           x.GetType().Namespace)).ToList());

        // Impersonate filters, file transformation executors and register-user append providers
        // are read from the service provider at call time. Registrations made after construction
        // are still picked up.
        var impersonateFilters = _serviceProvider
            .GetService<IEnumerable<IImpersonateFilter>>().ToList();

        models.AddRange(impersonateFilters.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.ImpersonateFilter,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.ImpersonateFilter),
            x.GetType().Namespace)).ToList());

        var fileTransformationExecutors = _serviceProvider
            .GetService<IEnumerable<IFileTransformationExecutor>>().ToList();

        models.AddRange(fileTransformationExecutors.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.FileTransformationExecutor,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.FileTransformationExecutor),
            x.GetType().Namespace)).ToList());

        var registerUserAppendProviders = _serviceProvider
            .GetService<IEnumerable<IRegisterUserAppendProvider>>().ToList();

        models.AddRange(registerUserAppendProviders.Select(x => new RegisteredStartupConfigureItemModel(x,
            ConfigSortableType.RegisterUserAppendProvider,
            SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.RegisterUserAppendProvider),
            x.GetType().Namespace)).ToList());

        // The whole list goes in one save call. The result carries a success flag, an error list
        // and counts of added, modified and deleted items.
        var configureItemSaveResult = await _registeredStartupConfigureItemService.SaveAsync(
            new RegisteredStartupConfigureSaveModel() { Items = models },
            cancellationToken);

        // A failed save does not throw. Each error is logged separately and the method completes
        // normally, so a caller awaiting RegisterAsync cannot see the failure from its return.
        if (!configureItemSaveResult.IsSuccess)
        {
            foreach (var error in configureItemSaveResult.Errors)
            {
                _logger.LogError(error);
            }
        }
        else
        {
            // Success is logged only at Debug level. It appears only when the logging minimum
            // level for this category is Debug or lower.
            _logger.LogDebug($"Succeeded to save registered startup configure items! Added: {configureItemSaveResult.NumberOfAddedItems}, Modified:{configureItemSaveResult.NumberOfModifiedItems}, Deleted: {configureItemSaveResult.NumberOfDeletedItems}");
        }
    }
}
