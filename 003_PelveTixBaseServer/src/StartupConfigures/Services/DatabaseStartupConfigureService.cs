using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

/// <summary>
/// Registers the database contexts through every database resolver of the container, in execution
/// order, with the default connection string.
/// </summary>
public class DatabaseStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    /// <summary>
    /// Used when the settings give no DbCompatibilityLevel; the SQL Server provider's own default
    /// (SQL Server 2022).
    /// </summary>
    public const int DefaultDbCompatibilityLevel = 160;

    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder() => 1.6;

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        var logger = startupConfigureServiceParams.MemoryLogger;
        var dbCompatibilityLevel = startupConfigureServiceParams.AppSettings.DbCompatibilityLevel ?? DefaultDbCompatibilityLevel;

        var databaseResolvers = SharedConfigSortableHelper.GetItemsInExecutionOrder(startupConfigureServiceParams.ConfigurationItemsContainer.DatabaseResolvers.ToList());
        foreach (var databaseResolver in databaseResolvers)
        {
            SharedConfigSortableHelper.Validate(logger, ConfigSortableType.DatabaseResolver, databaseResolver);
            databaseResolver.Register(startupConfigureServiceParams.Services, startupConfigureServiceParams.DefaultConnectionString, dbCompatibilityLevel);
            SharedConfigSortableHelper.LogRegistered(logger, ConfigSortableType.DatabaseResolver, databaseResolver);
        }
    }
}
