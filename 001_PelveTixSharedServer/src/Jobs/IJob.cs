/*
 * A job that takes no inputs and does its work in Run.
 */
namespace PelveTix.Shared.Server.Jobs
{
    public interface IJob
    {
        void Run();
    }
}
