// Stands in for SQL Server (BaseDatabaseResolver): registers the Base database context on a SQLite
// database file, where this machine's settings ask for it.
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Sqlite;

public class SqliteDatabaseResolver : IDatabaseResolver
{
    public const string ProviderName = "Sqlite";

    /// <summary>
    /// True when the settings' database provider value names SQLite.
    /// </summary>
    public static bool IsRequested(string? databaseProvider)
    {
        return string.Equals(databaseProvider, ProviderName, StringComparison.OrdinalIgnoreCase);
    }

    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod()!.DeclaringType!.Name;

    public double GetSortOrder() => 1.0;

    /// <summary>
    /// The same registrations as the SQL Server resolver; the compatibility level has no meaning
    /// for SQLite. The database file's folder is created when missing. Transactions start
    /// deferred (DeferredTransactionInterceptor); the code's own SQL loses its schema prefixes
    /// (SchemaPrefixInterceptor). Virtual navigations load lazily, as on SQL Server.
    /// </summary>
    public void Register(IServiceCollection services, string connectionString, int compatibilityLevel)
    {
        var dataSource = new SqliteConnectionStringBuilder(connectionString).DataSource;
        var directory = Path.GetDirectoryName(Path.GetFullPath(dataSource));
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        services.AddDbContext<DatabaseManager>(options => options.UseLazyLoadingProxies(proxies => proxies.IgnoreNonVirtualNavigations()).UseSqlite(connectionString).AddInterceptors(new DeferredTransactionInterceptor(), new SchemaPrefixInterceptor()), ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        var optionsBuilder = new DbContextOptionsBuilder<DatabaseManager>();
        optionsBuilder.UseLazyLoadingProxies(proxies => proxies.IgnoreNonVirtualNavigations()).UseSqlite(connectionString).AddInterceptors(new DeferredTransactionInterceptor(), new SchemaPrefixInterceptor());
        services.AddSingleton(optionsBuilder.Options);

        services.AddTransient<IStorage, DatabaseManager>();
        services.AddTransient<BaseDbTransactionHandler>();
        services.AddTransient<IBaseDbFactory, BaseDbFactory>();
    }
}
