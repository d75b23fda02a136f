/*
 * Binds the shared demo/test base job to Test status and the Restore job type under the name
 * TestDataRestoreJob, as a per-tenant job.
 */
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs.DemoTestData
{
    public class TestDataRestoreJob: DemoTestDataBaseJob, ITenantJob
    {

        public TestDataRestoreJob(DemoTestGeneralJobParams demoTestGeneralJobParams) : base("TestDataRestoreJob", DemoTestStatusType.Test, demoTestGeneralJobParams, DemoTestJobType.Restore)
        {
        }
    }
}
