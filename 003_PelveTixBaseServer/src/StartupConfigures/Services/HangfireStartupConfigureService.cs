using System.Reflection;
using Hangfire;
using Hangfire.SqlServer;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

/// <summary>
/// Registers Hangfire and its background job server. Jobs are stored in the default database under
/// the Hangfire schema, or in memory when the settings ask for it.
/// </summary>
public class HangfireStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    /// <summary>
    /// Root settings key that names the Hangfire storage. "InMemory" keeps jobs in memory; any
    /// other value or none uses SQL Server with the default connection.
    /// </summary>
    public const string HangfireStorageKey = "HangfireStorage";

    public const string InMemoryStorage = "InMemory";

    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder() => 1.7;

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        var useInMemoryStorage = string.Equals(startupConfigureServiceParams.Configuration[HangfireStorageKey], InMemoryStorage, StringComparison.OrdinalIgnoreCase);
        var defaultConnectionString = startupConfigureServiceParams.DefaultConnectionString;

        startupConfigureServiceParams.Services.AddHangfire(configuration =>
        {
            configuration
                .SetDataCompatibilityLevel(CompatibilityLevel.Version_180)
                .UseSimpleAssemblyNameTypeSerializer()
                .UseRecommendedSerializerSettings();

            if (useInMemoryStorage)
            {
                configuration.UseInMemoryStorage();
            }
            else
            {
                configuration.UseSqlServerStorage(defaultConnectionString, new SqlServerStorageOptions
                {
                    SchemaName = HangfireDefinitions.SchemaName
                });
            }
        });

        startupConfigureServiceParams.Services.AddHangfireServer();
    }
}
