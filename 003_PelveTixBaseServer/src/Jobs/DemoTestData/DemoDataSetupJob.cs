/*
 * Binds the shared demo/test base job to Demo status and the SetupAndInject job type under the
 * name DemoDataSetupJob, as a per-tenant job.
 */
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Jobs.DemoTestData
{
    public class DemoDataSetupJob : DemoTestDataBaseJob, ITenantJob
    {

        public DemoDataSetupJob(DemoTestGeneralJobParams demoTestGeneralJobParams) : base("DemoDataSetupJob", DemoTestStatusType.Demo, demoTestGeneralJobParams, DemoTestJobType.SetupAndInject)
        {
        }
    }
}
