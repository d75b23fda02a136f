using System.Reflection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Reads the config entities (applications, tenants and users) from the config folder once,
/// before the database update and the data injection that import them, and logs what was found.
/// A config folder that cannot be read stops the startup here.
/// </summary>
public class ConfigEntitiesStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder() => 1.2;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetName());
        var configEntities = startupConfigureApplicationParams.ConfigEntitiesHandler;

        // The program's own application and the tenants its definitions name join those of the
        // config folder, so the importers and injectors find them.
        configEntities.AddApplication(startupConfigureApplicationParams.SelectedAuthApplication);
        var tenantConfigDefinitions = SharedConfigSortableHelper.GetItemsInExecutionOrder(startupConfigureApplicationParams.ConfigurationItemsContainer.TenantConfigDefinitions.ToList());
        foreach (var tenantConfigDefinition in tenantConfigDefinitions)
        {
            configEntities.AddTenant(tenantConfigDefinition.GetTenant());
        }

        var applicationCount = configEntities.GetAuthApplications()?.Count() ?? 0;
        var tenantCount = configEntities.GetTenants()?.Count() ?? 0;
        var userCount = configEntities.GetUsers()?.Count() ?? 0;

        logger.LogInformation($"Config entities: {applicationCount} applications, {tenantCount} tenants, {userCount} users");
    }
}
