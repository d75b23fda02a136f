/*
 * Runs as the Base module startup step ordered at 2.7, bringing the Hangfire job schedule in line
 * with current settings and then mounting the dashboard. It opens a service scope and resolves the
 * tenant and environment services and the job storage. For SQL Server storage it first checks that
 * the Hangfire tables exist. Each registered job scheduler removes its disabled jobs and then
 * schedules its jobs through one shared job manager. The dashboard is mapped at /hangfire behind a
 * custom authorization filter even when scheduling was skipped.
 */
using Hangfire;
using Hangfire.SqlServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Code.Hangfire;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Jobs;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications;

public class HangfireStartupConfigureApplication : IStartupConfigureApplication, IConfigSortable
{
    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Returns the name of the declaring type, HangfireStartupConfigureApplication, without
        // hard-coding it.
        return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder()
    {
        return 2.7;
    }

    public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
    {
        // The using declaration disposes the scope, and the services resolved from it, when
        // Configure returns.
        using var serviceScope = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope();
        var serviceProvider = serviceScope.ServiceProvider;
        // GetService may return null for either service. That value is passed to the schedulers
        // unchanged.
        var allowedTenantService = serviceProvider.GetService<IAllowedTenantService>();
        var environmentHandler = serviceProvider.GetService<IEnvironmentHandler>();

        // Resolving the storage applies the Hangfire configuration, so the static job API below has
        // its storage. Only the SQL Server storage keeps jobs in tables that may not exist yet.
        var jobStorage = serviceProvider.GetRequiredService<JobStorage>();
        var hangfireTableExists = true;
        if (jobStorage is SqlServerStorage)
        {
            var connection = BaseDbHelper.CreateConnection(startupConfigureApplicationParams.DefaultConnectionString);
            // Blocks on a check for the Hash table in the Base.Hangfire schema. If the table is
            // missing, all scheduling is skipped but the dashboard is still mapped.
            hangfireTableExists = BaseDbHelper.TableExistsAsync(connection, "Hash", "Base.Hangfire").GetAwaiter().GetResult();
        }
        if (hangfireTableExists)
        {
            var jobSchedulers = startupConfigureApplicationParams.ConfigurationItemsContainer.JobSchedulers.AsEnumerable();
            var jobManager = new HangfireJobManager();
            foreach (var jobScheduler in jobSchedulers)
            {
                // Cancellation is checked before each scheduler, so a cancelled startup throws
                // between schedulers, never partway through one.
                startupConfigureApplicationParams.CancellationToken.ThrowIfCancellationRequested();

                // Removing disabled jobs before scheduling means a job switched off in settings is
                // dropped from the schedule instead of being left registered.
                jobScheduler.RemoveDisabledJobsFromSchedule(startupConfigureApplicationParams.AppSettings, jobManager, allowedTenantService, environmentHandler);
                jobScheduler.ScheduleJobs(startupConfigureApplicationParams.AppSettings, jobManager, allowedTenantService, environmentHandler);
            }
        }

        startupConfigureApplicationParams.ApplicationBuilder.UseHangfireDashboard("/hangfire", new DashboardOptions
        {
            Authorization = new[] { new HangfireDashboardAuthorizationFilter() }
        });
    }
}
