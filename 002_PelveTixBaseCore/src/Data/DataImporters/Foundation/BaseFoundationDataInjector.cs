/*
 * Runs the Base module's foundation import in four groups: auth application configs, then tenants,
 * then users, then custom JSON-backed importers. Each group's importers come from the service
 * provider and run in the order GetItemsInExecutionOrder returns. Each importer is checked through
 * SharedConfigSortableHelper.Validate before it runs, and its DataImportResult is logged
 * afterwards. The custom-field application importer alone receives a narrowed application list,
 * which GetValidActiveConfigApplications builds from the ApplicationConfig registered in the
 * container.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using IApplicationConfigImporter = PelveTix.Auth.Contract.ConfigEntities.Importers.IApplicationConfigImporter;
using ITenantConfigImporter = PelveTix.Auth.Contract.ConfigEntities.Importers.ITenantConfigImporter;
using IUserConfigImporter = PelveTix.Auth.Contract.ConfigEntities.Importers.IUserConfigImporter;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data.ConfigImporters.Applications;
using PelveTix.Shared.Core.Data.Foundation;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Data.DataImporters.Foundation;

public class BaseFoundationDataInjector : IFoundationDataInjector
{
    public string GetModuleName() => "Base";
    /// <summary>
    /// Reflection yields the declaring type's name, here "BaseFoundationDataInjector"; an empty
    /// string is returned only if that lookup comes back null.
    /// </summary>
    public string GetName() => MethodInfo.GetCurrentMethod()?.DeclaringType?.Name ?? "";
    /// <summary>
    /// Lower than the 3 returned by BaseFoundationDemoTestDataInjector in the same module.
    /// </summary>
    public double GetSortOrder() => 1;

    public void Inject(IServiceProvider serviceProvider, IConfigEntities configEntities, ILogger logger, DateTime baselineDate)
    {
        // Computed once before the loops; only the custom-field application importer consumes it.
        var configAppsForInstance = GetValidActiveConfigApplications(serviceProvider, configEntities);

        // auth app configs
        foreach (var appImporter in serviceProvider.GetService<IEnumerable<IApplicationConfigImporter>>()!.ToList().GetItemsInExecutionOrder())
        {
            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.ApplicationConfigImporter, appImporter);
            DataImportResult importResult;
            // The custom-field importer gets only the applications whose ApplicationId matches the
            // base app; every other application importer gets the full list from configEntities.
            if (appImporter is CustomFieldEntitiesApplicationConfigImporter)
                importResult = appImporter.Import(configAppsForInstance);
            else
                importResult = appImporter.Import(configEntities.GetAuthApplications());
            SharedConfigSortableHelper.LogDataImportResult(logger, ConfigSortableType.ApplicationConfigImporter, appImporter, importResult);
        }

        // remaining auth configs
        foreach (var tenantImporter in serviceProvider.GetService<IEnumerable<ITenantConfigImporter>>()!.ToList().GetItemsInExecutionOrder())
        {
            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.TenantConfigImporter, tenantImporter);
            var importResult = tenantImporter.Import(configEntities.GetTenants());
            SharedConfigSortableHelper.LogDataImportResult(logger, ConfigSortableType.TenantConfigImporter, tenantImporter, importResult);
        }

        foreach (var userImporter in serviceProvider.GetService<IEnumerable<IUserConfigImporter>>()!.ToList().GetItemsInExecutionOrder())
        {
            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.UserConfigImporter, userImporter);
            var importResult = userImporter.Import(configEntities.GetUsers());
            SharedConfigSortableHelper.LogDataImportResult(logger, ConfigSortableType.UserConfigImporter, userImporter, importResult);
        }

        // custom config importer may have dependencies from auth configs being available
        var sharedConfigImportExportHelper = serviceProvider.GetService<SharedConfigImportExportHelper>()!;
        foreach (var ciExporter in serviceProvider.GetService<IEnumerable<ICustomConfigImportExporter>>()!.ToList().GetItemsInExecutionOrder())
        {
            var name = ciExporter.GetName();
            // Validation and file reading happen only for exporters with ImportEnabled; disabled
            // ones are logged at debug level and skipped.
            if (ciExporter.ImportEnabled)
            {
                SharedConfigSortableHelper.Validate(logger, ConfigSortableType.CustomConfigImportExporter, ciExporter);
                // The config file is chosen by the exporter's FileNameWithoutExtension, and the
                // data read from it is handed straight to Import.
                var jsonData = sharedConfigImportExportHelper.ReadJsonDataFromConfigFile(ciExporter.FileNameWithoutExtension);
                var importResult = ciExporter.Import(jsonData);
                SharedConfigSortableHelper.LogDataImportResult(logger, ConfigSortableType.CustomConfigImportExporter, ciExporter, importResult);
            }
            else
            {
                logger.LogDebug("CustomConfigImportExporter: " + name + " import ignored!");
            }
        }
    }

    /// <summary>
    /// Keeps only the configured auth applications that share the ApplicationId of the
    /// ApplicationConfig resolved from the container; for example, configs for apps A, B and A with
    /// base app A yield the two A entries. A null application list gives an empty list rather than
    /// null.
    /// </summary>
    private IEnumerable<ApplicationConfig> GetValidActiveConfigApplications(IServiceProvider serviceProvider, IConfigEntities configEntities)
    {
        var baseApp = serviceProvider.GetService<ApplicationConfig>()!;
        var apps = configEntities.GetAuthApplications();

        return apps?
            .Where(x => x.ApplicationId == baseApp.ApplicationId)
            .ToList()
            ?? [];
    }
}
