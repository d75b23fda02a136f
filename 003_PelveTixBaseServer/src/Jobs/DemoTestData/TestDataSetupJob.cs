/*
 * Binds the shared demo/test base job to Test status and the SetupAndInject job type under the
 * name TestDataSetupJob, as a per-tenant job.
 */
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs.DemoTestData
{
    public class TestDataSetupJob : DemoTestDataBaseJob, ITenantJob
    {

        public TestDataSetupJob(DemoTestGeneralJobParams demoTestGeneralJobParams) : base("TestDataSetupJob", DemoTestStatusType.Test, demoTestGeneralJobParams, DemoTestJobType.SetupAndInject)
        {
        }
    }
}
