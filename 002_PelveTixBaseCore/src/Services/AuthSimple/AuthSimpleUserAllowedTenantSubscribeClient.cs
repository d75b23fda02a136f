/*
 * Keeps one fixed user's tenant list in step with tenant changes. Each handler rebuilds the list
 * of active tenant ids from storage and adjusts it for the tenant named in the event. It then
 * passes the whole list to the user service, replacing the user's tenants rather than merging
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.AuthSimple;

public class AuthSimpleUserAllowedTenantSubscribeClient : IAllowedTenantSubscribeClient
{
    private IAuthSimpleUserService _authSimpleUserService;
    private IStorage _storage;

    public AuthSimpleUserAllowedTenantSubscribeClient(IAuthSimpleUserService authSimpleUserService, IStorage storage )
    {
        _authSimpleUserService = authSimpleUserService;
        _storage = storage;
    }

    public string Name => nameof(AuthSimpleUserAllowedTenantSubscribeClient);

    public void TenantAdded(string tenantId, bool isActive)
    {
        var newTenantIds = GetAllActiveTenantIds();
        // The tenant is added even when isActive is false, and only once if storage already lists
        // it as active.
        if (!newTenantIds.Any(x => x == tenantId))
        {
            newTenantIds.Add(tenantId);
        }
        
        UpdateSuperAdminWithTenants(newTenantIds);
    }

    public void TenantDeleted(string tenantId)
    {
        var newTenantIds = GetAllActiveTenantIds();
        if (newTenantIds.Any(x => x == tenantId))
        {
            newTenantIds.Remove(tenantId);
        }
        
        UpdateSuperAdminWithTenants(newTenantIds);
    }

    public void TenantUpdated(string tenantId, bool isActive)
    {
        var newTenantIds = GetAllActiveTenantIds();
        // A tenant already active in storage stays in the list even when isActive is false; an
        // absent one is added only when it is active.
        if (!newTenantIds.Any(x => x == tenantId))
        {
            if (isActive)
            {
                newTenantIds.Add(tenantId);
            }
        }
        
        UpdateSuperAdminWithTenants(newTenantIds);
    }

    private void UpdateSuperAdminWithTenants(IEnumerable<string> activeTenantIds)
    {
        var adminUserId = "VP_Base_Auth_ASUADMIN001";
        _authSimpleUserService.UpdateUserWithTenantList(adminUserId, activeTenantIds);
    }

    private List<string> GetAllActiveTenantIds()
    {
        var tenantIds = _storage.AllowedTenants.Where(x => x.IsActive).Select(x => x.TenantId).ToList();
        return tenantIds;
    }
}
