using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Services.AllowedTenants;
using PelveTix.Base.Server.Code.Syncing.Auth;
using PelveTix.Base.Server.Jobs;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// J38: the auth sync job syncs the active allowed tenants in order, persons only when asked, and
/// nothing while the task is off.
/// </summary>
public class AuthSyncJobTests
{
    private sealed class Sync(List<string> calls) : IAuthSyncService
    {
        private bool Call(string name, List<string> tenantIds) { calls.Add(name + ":" + string.Join(",", tenantIds)); return true; }
        public bool SyncApplications(List<string> allowedTenantIds) => Call("applications", allowedTenantIds);
        public bool SyncGroups(List<string> allowedTenantIds) => Call("groups", allowedTenantIds);
        public bool SyncTenants(List<string> allowedTenantIds) => Call("tenants", allowedTenantIds);
        public bool SyncUsers(List<string> tenantIds) => Call("users", tenantIds);
        public bool SyncToBasePersons(List<string> tenantIds) => Call("persons", tenantIds);
    }

    [Fact]
    public void Run_SyncsTheActiveTenantsInOrder_AndNothingWhenTheTaskIsOff()
    {
        using var db = new AdminDb();
        using (var storage = db.NewContext())
        {
            storage.Add(new AllowedTenant { TenantId = "A1", Description = "Active", IsActive = true });
            storage.Add(new AllowedTenant { TenantId = "I1", Description = "Inactive", IsActive = false });
            storage.SaveChanges();
        }
        var calls = new List<string>();
        var settings = new AppSettings();
        // The job's heartbeat goes to the program's monitor settings (an in-memory facade without an endpoint).
        if (AppSettingsHelper.GetAppSettings() == null)
        {
            AppSettingsHelper.ApplyAppSettings(new AppSettings());
        }
        var job = new AuthSyncJob(settings, NullLogger<AuthSyncJob>.Instance, new Sync(calls), new AllowedTenantService(db.Factory(), NullLogger<AllowedTenantService>.Instance));

        job.Run();
        Assert.Empty(calls);
        settings.AuthSyncSettings.TaskEnabled = true;
        job.Run();
        settings.AuthSyncSettings.SyncToBasePersons = true;
        job.Run();

        Assert.Equal(["tenants:A1", "applications:A1", "groups:A1", "users:A1", "tenants:A1", "applications:A1", "groups:A1", "users:A1", "persons:A1"], calls);
    }
}
