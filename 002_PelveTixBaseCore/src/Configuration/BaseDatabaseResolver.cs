using Azure;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Base.Core.Configuration;

/// <summary>
/// BaseDatabaseResolver
/// </summary>
public class BaseDatabaseResolver : IDatabaseResolver
{
    /// <summary>
    /// GetModuleName
    /// </summary>
    /// <returns></returns>
    public string GetModuleName()
    {
        return "Base";
    }

    /// <summary>
    /// GetName
    /// </summary>
    /// <returns></returns>
    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder()
    {
        return 1.0;
    }

    /// <summary>
    /// Register
    /// </summary>
    /// <param name="services"></param>
    /// <param name="connectionString"></param>
    /// <param name="dbCompatibilityLevel"></param>
    public void Register(IServiceCollection services, string connectionString, int dbCompatibilityLevel)
    {
        // Migrations are looked up in the assembly that declares IStorage.
        var migrationsAssembly = typeof(IStorage).GetTypeInfo().Assembly.GetName().Name;


        // The scoped context options carry the migrations assembly but no compatibility level.
        // EF Core 9 and later make Migrate throw while the model differs from the last migration's;
        // ignoring that warning keeps Migrate applying the pending migrations, as it did before.
        // Both options load the entities' virtual navigations lazily when first read (the few
        // navigations that are not virtual are left as they are).
        services.AddDbContext<DatabaseManager>(options =>
        options.UseLazyLoadingProxies(proxies => proxies.IgnoreNonVirtualNavigations()).UseSqlServer(connectionString, sql => sql.MigrationsAssembly(migrationsAssembly))
            .ConfigureWarnings(w => w.Ignore(RelationalEventId.PendingModelChangesWarning)), ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        // These options carry the compatibility level but no migrations assembly. Because they are
        // registered after AddDbContext, a single resolve of DbContextOptions<DatabaseManager>
        // returns this singleton.
        var optionsBuilder = new DbContextOptionsBuilder<DatabaseManager>();
        optionsBuilder.UseLazyLoadingProxies(proxies => proxies.IgnoreNonVirtualNavigations()).UseSqlServer(connectionString, db =>
        {
            db.UseCompatibilityLevel(dbCompatibilityLevel);
        });
        optionsBuilder.ConfigureWarnings(w => w.Ignore(RelationalEventId.PendingModelChangesWarning));

        services.AddSingleton(optionsBuilder.Options);

        // IStorage is transient, so every resolve gets a new DatabaseManager, separate from the
        // scoped one.
        services.AddTransient<IStorage, DatabaseManager>();
        services.AddTransient<BaseDbTransactionHandler>();
        services.AddTransient<IBaseDbFactory, BaseDbFactory>();
    }

}
