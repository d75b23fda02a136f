using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services.AuthSync;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.AuthSync;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class AuthSyncServiceTests
{
    [Fact]
    public void SyncedTenants_AddOrUpdate_SoftDelete_List_AndRequiredName()
    {
        using var db = new BaseCoreDb();
        var service = new AuthSyncTenantService(db.NewContext(), new UtcDateTimeProvider());
        var synced = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);

        service.AddOrUpdate(new TenantAddUpdateSaveParams { TenantId = BaseCoreDb.TenantId, Name = "Test", ModifiedUtc = synced });
        // A second AddOrUpdate with the same TenantId updates the row, taking the newer name and
        // ModifiedUtc.
        service.AddOrUpdate(new TenantAddUpdateSaveParams { TenantId = BaseCoreDb.TenantId, Name = "Test AS", ModifiedUtc = synced.AddDays(1) });
        var tenant = Assert.Single(service.GetAll());
        Assert.Equal(("Test AS", synced.AddDays(1)), (tenant.Name, tenant.ModifiedUtc));

        // A missing name throws CustomValidationException carrying the error key; nothing is
        // returned.
        var noName = Assert.Throws<CustomValidationException>(() => service.AddOrUpdate(new TenantAddUpdateSaveParams { TenantId = "DEMO_PelveTix_Tenant_Demo" }));
        Assert.Contains(ErrorKeys.AuthTenantNameRequired, noName.ErrorKeys);

        // Delete is soft: the tenant stays readable with DeletedUtc set, and a later AddOrUpdate
        // clears DeletedUtc again.
        Assert.True(service.Delete(BaseCoreDb.TenantId));
        Assert.NotNull(service.GetById(BaseCoreDb.TenantId).DeletedUtc);
        service.AddOrUpdate(new TenantAddUpdateSaveParams { TenantId = BaseCoreDb.TenantId, Name = "Test AS", ModifiedUtc = synced.AddDays(2) });
        Assert.Null(service.GetById(BaseCoreDb.TenantId).DeletedUtc);
    }
}
