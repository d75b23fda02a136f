/*
 * A named listener told when a tenant is added, when it is updated with its active flag, or when
 * it is deleted.
 */
namespace PelveTix.Shared.Core.Services
{
    public interface IAllowedTenantSubscribeClient
    {
        string Name { get; }
        void TenantAdded(string tenantId, bool isActive);
        void TenantUpdated(string tenantId, bool isActive);
        void TenantDeleted(string tenantId);
    }
}
