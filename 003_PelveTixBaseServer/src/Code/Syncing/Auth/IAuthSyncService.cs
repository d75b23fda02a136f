/*
 * Syncs applications, groups, tenants and users for the given tenant id lists, plus syncing to
 * base persons; each returns a bool.
 */
namespace PelveTix.Base.Server.Code.Syncing.Auth;

public interface IAuthSyncService
{
    bool SyncApplications(List<string> allowedTenantIds);
    bool SyncGroups(List<string> allowedTenantIds);
    bool SyncTenants(List<string> allowedTenantIds);
    bool SyncUsers(List<string> tenantIds);
    bool SyncToBasePersons(List<string> tenantIds);
}
