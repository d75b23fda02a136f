/*
 * Applies pending Entity Framework Core migrations to the Base module's database through the
 * shared IDatabaseUpdateConfigure contract. Update opens a DI scope, resolves DatabaseManager from
 * it, runs Migrate, then disposes the manager and then the scope.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Base.Core.Configuration
{
    public class BaseDatabaseUpdateConfigure : IDatabaseUpdateConfigure
    {
        #region IDatabaseUpdateConfigure

        public double GetSortOrder()
        {
            return 1;
        }

        public void Update(IApplicationBuilder app, IHostingEnvironment env, ILogger logger, string testTenantId, IConfigEntities configEntities)
        {
            // The scope lets a scoped DatabaseManager be resolved from the root application
            // services and be disposed together with the scope.
            using (var scope = app.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope())
            {
                using (var dbManager = scope.ServiceProvider.GetService<DatabaseManager>())
                {
                    // Migrate applies each migration not yet recorded in the database and creates
                    // the database if it does not exist, and it blocks until it finishes.
                    dbManager.Database.Migrate();
                }
            }
        }

        #endregion IDatabaseUpdateConfigure
    }
}
