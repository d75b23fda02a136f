// Stands in for the SQL Server schema update (BaseDatabaseUpdateConfigure): the migrations start
// from an existing SQL Server database, so on SQLite the schema is created from the model when the
// database is empty.
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Sqlite;

public class SqliteDatabaseUpdateConfigure : PelveTix.Shared.Server.Configuration.IDatabaseUpdateConfigure
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod()!.DeclaringType!.Name;

    public double GetSortOrder() => 1.0;

    public void Update(IApplicationBuilder app, EnvironmentMode environmentMode, ILogger logger, string testTenantId, IConfigEntities configEntities)
    {
        using var scope = app.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope();
        var databaseManager = scope.ServiceProvider.GetRequiredService<DatabaseManager>();

        if (databaseManager.Database.EnsureCreated())
        {
            logger.LogInformation("SQLite database schema created from the model.");
        }
    }
}
