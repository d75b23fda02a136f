/*
 * Declares how jobs are scheduled: on a recurring cron expression, as a manual startup job, or
 * after a delay. Each kind has a plain form for IJob and a tenant form for ITenantJob that also
 * takes a tenant id.
 */
using System;

namespace PelveTix.Shared.Server.Jobs
{
    public interface IJobManager
    {
        void AddRecurringJob<T>(string cronExpression) where T : IJob;

        void AddManualStartupJob<T>() where T : IJob;

        string AddDelayedJob<T>(TimeSpan delay) where T : IJob;

        void RemoveRecurringJobFromSchedule<T>() where T : IJob;

        /// <summary>
        /// Starts the job at once, in the background, whatever its schedule.
        /// </summary>
        void RunJobNow<T>() where T : IJob
        {
            // The default implementation reuses the delayed-job path with a zero delay and drops
            // the job id that AddDelayedJob returns, so a caller of RunJobNow gets no id to track
            // the run.
            AddDelayedJob<T>(TimeSpan.Zero);
        }

        void AddRecurringTenantJob<T>(string cronExpression, string tenantId) where T : ITenantJob;

        void AddManualStartupTenantJob<T>(string tenantId) where T : ITenantJob;

        string AddDelayedTenantJob<T>(TimeSpan delay, string tenantId) where T : ITenantJob;

        void RemoveRecurringTenantJobFromSchedule<T>(string tenantId) where T : ITenantJob;
    }
}
