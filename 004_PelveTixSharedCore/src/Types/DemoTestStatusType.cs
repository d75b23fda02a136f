namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Demo and test status of a tenant and of the demo/test data setups and jobs. The demo and
    /// test jobs pass Demo and Test, which are the two job types (DemoEnvironmentJob,
    /// TestEnvironmentJob) that DemoTestJobHelper accepts. The seeded demo tenant's status (Active)
    /// is Demo and the seeded test tenant's (Inactive) is Test, so the scheduler picks both.
    /// </summary>
    public enum DemoTestStatusType
    {
        None = 0,
        Demo = 1,
        Test = 2,
        DemoAndTest = 3,
        Disabled = 6,
        DemoEnvironmentJob = Demo,
        TestEnvironmentJob = Test,
        Active = Demo,
        Inactive = Test,
    }
}
