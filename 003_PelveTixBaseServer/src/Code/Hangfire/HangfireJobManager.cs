/*
 * Registers, schedules and removes Hangfire jobs under names derived from the job type. Tenant
 * variants append the tenant id to the name and pass it to the job's run method. Recurring jobs
 * are removed before being re-added, and all of them share one options object that sets the
 * server's local time zone.
 */
using System.Linq.Expressions;
using Hangfire;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Code.Hangfire;

public class HangfireJobManager : IJobManager
{
    /// <summary>
    /// Shared by every recurring registration, so cron times are read in the server's local time
    /// zone.
    /// </summary>
    private RecurringJobOptions recurringJobOptions = new RecurringJobOptions()
    {
        TimeZone = TimeZoneInfo.Local
    };

    public void AddRecurringJob<T>(string cronExpression) where T : IJob
    {
        var jobName = GetJobName<T>();
        // Removing first drops any existing entry with this name before it is registered again
        // with the new cron expression.
        global::Hangfire.RecurringJob.RemoveIfExists(jobName);
        global::Hangfire.RecurringJob.AddOrUpdate<T>(jobName, job => job.Run(), cronExpression, recurringJobOptions);
    }

    public void AddManualStartupJob<T>() where T : IJob
    {
        var jobName = GetJobName<T>();
        global::Hangfire.RecurringJob.RemoveIfExists(jobName);
        global::Hangfire.RecurringJob.AddOrUpdate<T>(jobName, job => job.Run(), "0 0 31 2 0", recurringJobOptions);
    }

    public string AddDelayedJob<T>(TimeSpan delay) where T : IJob
    {
        // Delayed jobs run once after the delay, and callers keep the returned Hangfire id to
        // refer to the job.
        var jobName = GetJobName<T>();
        var hangfireId = global::Hangfire.BackgroundJob.Schedule<T>(job => job.Run(), delay);
        return hangfireId;
    }

    public void RemoveRecurringJobFromSchedule<T>() where T : IJob
    {
        var jobName = GetJobName<T>();
        global::Hangfire.RecurringJob.RemoveIfExists(jobName);
    }

    public void AddRecurringTenantJob<T>(string cronExpression, string tenantId) where T : ITenantJob
    {
        var jobName = GetTenantJobName<T>(tenantId);
        global::Hangfire.RecurringJob.RemoveIfExists(jobName);
        // The tenant id is captured in the expression, so Hangfire stores it as the argument for
        // every run.
        global::Hangfire.RecurringJob.AddOrUpdate<T>(jobName, job => job.Run(tenantId), cronExpression, recurringJobOptions);
    }

    public void AddManualStartupTenantJob<T>(string tenantId) where T : ITenantJob
    {
        var jobName = GetTenantJobName<T>(tenantId);
        global::Hangfire.RecurringJob.RemoveIfExists(jobName);
        global::Hangfire.RecurringJob.AddOrUpdate<T>(jobName, job => job.Run(tenantId), "0 0 31 2 0", recurringJobOptions);
    }

    public string AddDelayedTenantJob<T>(TimeSpan delay, string tenantId) where T : ITenantJob
    {
        var jobName = GetTenantJobName<T>(tenantId);
        var hangfireId = global::Hangfire.BackgroundJob.Schedule<T>(job => job.Run(tenantId), delay);
        return hangfireId;
    }

    public void RemoveRecurringTenantJobFromSchedule<T>(string tenantId) where T : ITenantJob
    {
        var jobName = GetTenantJobName<T>(tenantId);
        global::Hangfire.RecurringJob.RemoveIfExists(jobName);
    }

    /// <summary>
    /// Uses the bare type name, so two job types with the same name in different namespaces map to
    /// one entry.
    /// </summary>
    public static string GetJobName<T>()
    {
        return typeof(T).Name;
    }

    public static string GetTenantJobName<T>(string tenantId)
    {
        // A null or empty tenant id throws, so every tenant job name carries an id.
        if (string.IsNullOrEmpty(tenantId))
        {
            throw new ArgumentException("TenantId is empty when creating a tenant specific job!");
        }

        var jobName = typeof(T).Name;
        var combined = $"{jobName}-{tenantId}";
        // Lowercased: for type ReportJob and tenant "A1", the name is "reportjob-a1".
        return combined.ToLower();
    }
}
