using System.Reflection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// Brings the databases up to date through every database update configure of the container, in
/// execution order, before any data is injected.
/// </summary>
public class DatabaseUpdateStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    /// <summary>
    /// 1.9 runs after the config entities are read (1.2) and before the data injection (2.1), which
    /// writes into the updated schema.
    /// </summary>
    public double GetSortOrder() => 1.9;

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        var logger = startupConfigureApplicationParams.LoggerFactory.CreateLogger(GetName());
        // Looked up once and handed to every update configure.
        var testTenantId = TenantDefinitions.GetTestTenant().TenantId;

        var databaseUpdateConfigures = SharedConfigSortableHelper.GetItemsInExecutionOrder(startupConfigureApplicationParams.ConfigurationItemsContainer.DatabaseUpdateConfigure.ToList());
        foreach (var databaseUpdateConfigure in databaseUpdateConfigures)
        {
            // The token is not passed to Update, so cancellation is only noticed between updates.
            // An update already running completes.
            startupConfigureApplicationParams.CancellationToken.ThrowIfCancellationRequested();

            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.DatabaseUpdateConfigure, databaseUpdateConfigure);
            databaseUpdateConfigure.Update(startupConfigureApplicationParams.ApplicationBuilder,
                startupConfigureApplicationParams.EnvironmentHandler.EnvironmentMode,
                logger,
                testTenantId,
                startupConfigureApplicationParams.ConfigEntitiesHandler);
            SharedConfigSortableHelper.LogUpdated(logger, ConfigSortableType.DatabaseUpdateConfigure, databaseUpdateConfigure);
        }
    }
}
