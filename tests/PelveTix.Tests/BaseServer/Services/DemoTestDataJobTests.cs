using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Data.DataImporters.Demo;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.AllowedTenants;
using PelveTix.Base.Core.Services.CustomStartupExecutors;
using PelveTix.Base.Server.Jobs;
using PelveTix.Base.Server.Jobs.DemoTestData;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Data.Demo;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Jobs;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// The demo restore and set-up jobs run the demo set-ups for a demo tenant, and nothing for
/// a tenant of another status.
/// </summary>
public class DemoTestDataJobTests
{
    /// <summary>
    /// A development environment that is never staging or production.
    /// </summary>
    private sealed class Environment : IEnvironmentHandler
    {
        public EnvironmentMode EnvironmentMode => EnvironmentMode.Development;
        public bool IsStagingOrProduction() => false;
        public string BundlePath => "";
        public string WebRootPath => "";
        public string EnvironmentName => "Development";
        public string ContentRootPath => "";
        public bool IsOverrideEnvironmentEnabled() => false;
        public Dictionary<string, string> GetAppSettingsPaths() => [];
        public string ServerAssemblyPath => "";
    }

    /// <summary>
    /// Writes each restore and inject call, with its status and tenant, to the shared list.
    /// </summary>
    private sealed class Setup(DemoTestStatusType status, List<string> runs) : IDemoTestDataSetup
    {
        public DemoTestStatusType DemoTestStatusType => status;
        public void RestoreData(IServiceProvider serviceProvider, string tenantId) => runs.Add($"restore {status} {tenantId}");
        public void InjectData(IServiceProvider serviceProvider, string tenantId) => runs.Add($"inject {status} {tenantId}");
        public ConfigStartModeType GetStartMode() => ConfigStartModeType.Active;
        public string GetDescription() => "";
        public string GetName() => "Setup" + status;
        public string GetModuleName() => "Tests";
        public double GetSortOrder() => 1;
    }

    /// <summary>
    /// Records the tenant jobs taken off the schedule.
    /// </summary>
    private sealed class Jobs : IJobManager
    {
        public List<string> Removed { get; } = [];
        public void AddRecurringJob<T>(string cronExpression) where T : IJob { }
        public void AddManualStartupJob<T>() where T : IJob { }
        public string AddDelayedJob<T>(TimeSpan delay) where T : IJob => "";
        public void RemoveRecurringJobFromSchedule<T>() where T : IJob { }
        public void AddRecurringTenantJob<T>(string cronExpression, string tenantId) where T : ITenantJob { }
        public void AddManualStartupTenantJob<T>(string tenantId) where T : ITenantJob { }
        public string AddDelayedTenantJob<T>(TimeSpan delay, string tenantId) where T : ITenantJob => "";
        /// <summary>
        /// Records the job type name and tenant.
        /// </summary>
        public void RemoveRecurringTenantJobFromSchedule<T>(string tenantId) where T : ITenantJob => Removed.Add($"{typeof(T).Name} {tenantId}");
    }

    [Fact]
    public void Scheduler_TakesTheRestoreJobOffTheSchedule_OnlyWhenTheDemoJobsAreSwitchedOff()
    {
        using var db = new AdminDb();
        using (var storage = db.NewContext())
        {
            // D1 is the only tenant and has demo status.
            storage.Add(new AllowedTenant { TenantId = "D1", Description = "Demo", IsActive = true, DemoTestStatus = DemoTestStatusType.Demo });
            storage.SaveChanges();
        }
        var tenants = new AllowedTenantService(db.Factory(), NullLogger<AllowedTenantService>.Instance);
        // With default settings the demo jobs count as switched off, so D1's restore job is
        // removed.
        var appSettings = new AppSettings();
        var jobs = new Jobs();

        new BaseJobScheduler().RemoveDisabledJobsFromSchedule(appSettings, jobs, tenants, new Environment());
        Assert.Equal(["DemoDataRestoreJob D1"], jobs.Removed);

        // The same recorder is reused; still holding one entry after the second run shows that
        // nothing was removed.
        appSettings.DemoDataInjectionSettings.TaskEnabled = true;
        new BaseJobScheduler().RemoveDisabledJobsFromSchedule(appSettings, jobs, tenants, new Environment());
        Assert.Single(jobs.Removed);
    }

    [Fact]
    public void RestoreAndSetupJobs_RunTheDemoSetupsOfADemoTenantOnly()
    {
        using var db = new AdminDb();
        using (var storage = db.NewContext())
        {
            // D1 is a demo tenant; T1 has test status.
            storage.Add(new AllowedTenant { TenantId = "D1", Description = "Demo", IsActive = true, DemoTestStatus = DemoTestStatusType.Demo, DemoTestInjectAtStartup = true });
            storage.Add(new AllowedTenant { TenantId = "T1", Description = "Test", IsActive = true, DemoTestStatus = DemoTestStatusType.Test });
            storage.SaveChanges();
        }
        // The jobs resolve the tenant and startup-executor services from this provider.
        var provider = new ServiceCollection()
            .AddSingleton<IAllowedTenantService>(new AllowedTenantService(db.Factory(), NullLogger<AllowedTenantService>.Instance))
            .AddSingleton<ICustomStartupExecutorService>(new CustomStartupExecutorService(db.NewContext(), new BaseIdHelper(new FriendlyIdCounterService(db.NewContext())), new UtcDateTimeProvider()))
            .BuildServiceProvider();
        var runs = new List<string>();
        var appSettings = new AppSettings();
        // The jobs do nothing unless this is switched on.
        appSettings.DemoDataInjectionSettings.TaskEnabled = true;
        // A Demo and a Test setup share one list, so the order of every call is kept.
        var jobParams = new DemoTestGeneralJobParams(appSettings, provider, new Environment(), NullLogger<DemoTestGeneralJobParams>.Instance,
            new DemoTestDataSetupCollection([new Setup(DemoTestStatusType.Demo, runs), new Setup(DemoTestStatusType.Test, runs)]));

        new DemoDataRestoreJob(jobParams).Run("D1");
        new DemoDataSetupJob(jobParams).Run("D1");
        // Restoring T1 must run nothing, not even the Test setup.
        new DemoDataRestoreJob(jobParams).Run("T1");

        // Restore runs before inject, and only the Demo setup runs, for D1.
        Assert.Equal(["restore Demo D1", "inject Demo D1"], runs);
    }
}
