/*
 * Receives tenant added, updated and deleted events with the same arguments the subscribe clients
 * take.
 */
namespace PelveTix.Shared.Core.Services
{
    public interface IAllowedTenantSubscribeManager
    {
        void Added(string tenantId, bool isActive);
        void Updated(string tenantId, bool isActive);
        void Deleted(string tenantId);
    }
}
