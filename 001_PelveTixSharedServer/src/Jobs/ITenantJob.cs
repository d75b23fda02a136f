/*
 * A job whose Run call is given the id of the tenant it works on.
 */
namespace PelveTix.Shared.Server.Jobs
{
    public interface ITenantJob
    {
        void Run(string tenantId);
    }
}
