/*
 * Contract for a scheduler. Given the app settings, a job manager, the allowed tenant service and
 * the environment handler, it either adds jobs to the schedule or removes the disabled ones.
 */
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Jobs
{
    public interface IJobScheduler
    {
        void ScheduleJobs(AppSettings appSettings, IJobManager jobManager,
            IAllowedTenantService allowedTenantService, IEnvironmentHandler environmentHandler);

        void RemoveDisabledJobsFromSchedule(AppSettings appSettings, IJobManager jobManager,
            IAllowedTenantService allowedTenantService, IEnvironmentHandler environmentHandler);
    }
}
