/*
 * Binds the shared demo/test base job to Demo status and the Restore job type under the name
 * DemoRestoreJob, as a per-tenant job.
 */
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs.DemoTestData
{
    public class DemoDataRestoreJob: DemoTestDataBaseJob, ITenantJob
    {

        public DemoDataRestoreJob(DemoTestGeneralJobParams demoTestGeneralJobParams) : base("DemoRestoreJob", DemoTestStatusType.Demo, demoTestGeneralJobParams, DemoTestJobType.Restore)
        {
        }
    }
}
