/*
 * Two demo test data job kinds: restore, or set up and inject.
 */
namespace PelveTix.Base.Server.Jobs.DemoTestData;

public enum DemoTestJobType
{
    Restore,
    SetupAndInject
}
