/*
 * Registers and unregisters background jobs with the job manager, based on application settings.
 * Each global job is tied to one TaskEnabled flag and scheduled on that setting's cron expression.
 * Per-tenant demo and test jobs are decided tenant by tenant. A factory builds a helper from the
 * settings, the environment mode and the tenant. The helper's run status for the tenant's
 * demo/test status decides whether a recurring restore job and an immediate setup job are added.
 * Private helpers map Demo and Test status to the matching job class, and any other status adds or
 * removes nothing.
 */
using PelveTix.Base.Server.Helpers;
using PelveTix.Base.Server.Jobs.DemoTestData;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs
{
    public class BaseJobScheduler : IJobScheduler
    {
        /// <summary>
        /// Adds each global job whose TaskEnabled is true, then walks the allowed tenants. A null
        /// tenant list skips the per-tenant part, but the remaining global jobs are still added.
        /// </summary>
        public void ScheduleJobs(AppSettings appSettings, IJobManager jobManager, IAllowedTenantService allowedTenantService, IEnvironmentHandler environmentHandler)
        {
            if (appSettings.AnonymizeSettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<AnonymizingJob>(
                    appSettings.AnonymizeSettings.CronSchedulingExpression);
            }

            if (appSettings.MailSettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<EmailQueueJob>(
                    appSettings.MailSettings.CronSchedulingExpression);
            }

            if (appSettings.AuthSyncSettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<AuthSyncJob>(
                    appSettings.AuthSyncSettings.CronSchedulingExpression);
            }

            if (appSettings.AuthExportRoleEntitySettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<AuthExportRoleEntityJob>(
                    appSettings.AuthExportRoleEntitySettings.CronSchedulingExpression);
            }

            var allowedTenants = allowedTenantService.GetAll();

            if (allowedTenants != null)
            {
                // Restore and inject are decided independently for each tenant, so one tenant can
                // get a recurring restore job, a setup job, both or neither.
                foreach (var allowedTenant in allowedTenants)
                {
                    // A new helper is built per tenant, because the factory takes the tenant
                    // itself along with the settings and the environment mode.
                    var demoTestJobHelper = DemoTestJobHelperFactory.Create(appSettings, environmentHandler.EnvironmentMode, allowedTenant);               
                    var demoTestRestoreRunStatus = demoTestJobHelper.GetRestoreJobRunStatus(allowedTenant.DemoTestInfo.Status);

                    // Example: a Test tenant whose restore status has RunJob true and cron
                    // expression C gets a recurring TestDataRestoreJob on C, keyed by its tenant
                    // id.
                    if (demoTestRestoreRunStatus.RunJob)
                    {
                        AddDemoTestRestoreTenantJob(jobManager, allowedTenant.DemoTestInfo.Status,
                            demoTestRestoreRunStatus.CronSchedulingExpression, allowedTenant.TenantId);
                    }

                    var demoTestInjectRunStatus = demoTestJobHelper.GetInjectDataStatus(allowedTenant.DemoTestInfo.Status);

                    // Unlike restore, the inject status supplies no cron expression. The jobs it
                    // triggers are added as a delayed job with zero delay and, depending on a
                    // setting, a manual startup job.
                    if (demoTestInjectRunStatus.RunJob)
                    {
                        AddDemoTestInjectTenantJob(jobManager, allowedTenant.DemoTestInfo.Status, allowedTenant.TenantId, appSettings);
                    }
                }
            }

            if (appSettings.ReportSystemInfoSettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<ReportSystemInfoJob>(
                    appSettings.ReportSystemInfoSettings.CronSchedulingExpression);
            }

            if (appSettings.CommandQueueSettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<CommandQueueJob>(
                    appSettings.CommandQueueSettings.CronSchedulingExpression);
            }

            if (appSettings.NewsSettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<NewsDownloadJob>(
                    appSettings.NewsSettings.CronSchedulingExpression);
            }

            if (appSettings.LuceneIndexRebuildSettings.TaskEnabled)
            {
                jobManager.AddRecurringJob<LuceneIndexRebuildJob>(
                    appSettings.LuceneIndexRebuildSettings.CronSchedulingExpression);
            }
        }

        /// <summary>
        /// Global jobs are removed only when their TaskEnabled is false. Per-tenant restore jobs
        /// are removed when the helper reports RunJob false, the opposite of the condition under
        /// which ScheduleJobs adds them.
        /// </summary>
        public void RemoveDisabledJobsFromSchedule(AppSettings appSettings, IJobManager jobManager, IAllowedTenantService allowedTenantService, IEnvironmentHandler environmentHandler)
        {
            if (!appSettings.AnonymizeSettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<AnonymizingJob>();
            }

            if (!appSettings.MailSettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<EmailQueueJob>();
            }

            if (!appSettings.AuthSyncSettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<AuthSyncJob>();
            }

            // Re-reads the allowed tenants. As in ScheduleJobs, a null list skips the tenant loop
            // while the global removals still run.
            var allowedTenants = allowedTenantService.GetAll();

            if (allowedTenants != null)
            {
                foreach (var allowedTenant in allowedTenants)
                {
                    var demoTestJobHelper = DemoTestJobHelperFactory.Create(appSettings, environmentHandler.EnvironmentMode, allowedTenant);
                    var demoTestRestoreRunStatus = demoTestJobHelper.GetRestoreJobRunStatus(allowedTenant.DemoTestInfo.Status);

                    // Example: a Demo tenant whose helper now reports RunJob false loses its
                    // DemoDataRestoreJob entry for that tenant id.
                    if (!demoTestRestoreRunStatus.RunJob)
                    {
                        RemoveDemoTestRestoreTenantJob(jobManager, allowedTenant.DemoTestInfo.Status, allowedTenant.TenantId);
                    }
                }
            }

            if (!appSettings.AuthExportRoleEntitySettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<AuthExportRoleEntityJob>();
            }

            if (!appSettings.ReportSystemInfoSettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<ReportSystemInfoJob>();
            }

            if (!appSettings.CommandQueueSettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<CommandQueueJob>();
            }

            if (!appSettings.NewsSettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<NewsDownloadJob>();
            }

            if (!appSettings.LuceneIndexRebuildSettings.TaskEnabled)
            {
                jobManager.RemoveRecurringJobFromSchedule<LuceneIndexRebuildJob>();
            }
        }


        /// <summary>
        /// Maps the status to a restore job class and schedules that job for the tenant on the
        /// given cron expression. Any status other than Demo or Test adds nothing.
        /// </summary>
        private void AddDemoTestRestoreTenantJob(IJobManager jobManager, DemoTestStatusType status, string cronSchedulingExpression, string tenantId)
        {
            if (status == DemoTestStatusType.Demo)
            {
                jobManager.AddRecurringTenantJob<DemoDataRestoreJob>(cronSchedulingExpression, tenantId);
            }
            else if (status == DemoTestStatusType.Test)
            {
                jobManager.AddRecurringTenantJob<TestDataRestoreJob>(cronSchedulingExpression, tenantId);
            }
        }


        /// <summary>
        /// Uses the same status-to-class mapping as AddDemoTestRestoreTenantJob, so removal targets
        /// the entry that method adds for this tenant. Other statuses remove nothing.
        /// </summary>
        private void RemoveDemoTestRestoreTenantJob(IJobManager jobManager, DemoTestStatusType status, string tenantId)
        {
            if (status == DemoTestStatusType.Demo)
            {
                jobManager.RemoveRecurringTenantJobFromSchedule<DemoDataRestoreJob>(tenantId);
            }
            else if (status == DemoTestStatusType.Test)
            {
                jobManager.RemoveRecurringTenantJobFromSchedule<TestDataRestoreJob>(tenantId);
            }
        }

        /// <summary>
        /// Queues the setup job for the tenant with zero delay. When demo data injection is
        /// disabled in settings, it also registers the matching restore job for manual start. The
        /// Demo and Test branches both read that same DemoDataInjectionSettings flag.
        /// </summary>
        private void AddDemoTestInjectTenantJob(IJobManager jobManager, DemoTestStatusType status, string tenantId,
           AppSettings appSettings)
        {
            if (status == DemoTestStatusType.Demo)
            {
                jobManager.AddDelayedTenantJob<DemoDataSetupJob>(TimeSpan.Zero, tenantId);

                if (!appSettings.DemoDataInjectionSettings.TaskEnabled)
                {
                    // Example: a Demo tenant with DemoDataInjectionSettings.TaskEnabled false gets
                    // DemoDataSetupJob queued now, plus a DemoDataRestoreJob registered for manual
                    // start. With the flag true, only the setup job is queued.
                    jobManager.AddManualStartupTenantJob<DemoDataRestoreJob>(tenantId);
                }
            }
            else if (status == DemoTestStatusType.Test)
            {
                jobManager.AddDelayedTenantJob<TestDataSetupJob>(TimeSpan.Zero, tenantId);

                if (!appSettings.DemoDataInjectionSettings.TaskEnabled)
                {
                    jobManager.AddManualStartupTenantJob<TestDataRestoreJob>(tenantId);
                }
            }
        }
    }
}
