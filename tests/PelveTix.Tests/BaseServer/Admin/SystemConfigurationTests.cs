using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.AllowedTenants;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Types;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// Allowed tenants and auth-sync custom fields in the system configuration pages.
/// </summary>
public class SystemConfigurationTests
{
    /// <summary>
    /// Only the allowed tenant and auth sync services are real. The other dependencies are null or
    /// empty and must not be reached by these calls.
    /// </summary>
    private static SystemConfigurationWebAppService Service(AdminDb db) =>
        new(db.NewContext(), new AllowedTenantService(db.Factory(), NullLogger<AllowedTenantService>.Instance),
            new AuthSyncCustomFieldService(db.NewContext()), null!, null!, [], null!);

    [Fact]
    public void AllowedTenants_AddEditListAndDuplicateId()
    {
        using var db = new AdminDb();
        var service = Service(db);
        var beta = new AddOrEditAllowedTenantViewModel { TenantId = "BE_PelveTix_Tenant_Beta", Description = "Beta", IsActive = true, DemoTestStatus = DemoTestStatusType.Disabled };

        // An empty error list means the add succeeded.
        Assert.Empty(service.AddAllowedTenant(beta));
        Assert.Empty(service.AddAllowedTenant(new() { TenantId = "AC_PelveTix_Tenant_Acme", Description = "Acme", IsActive = false }));
        // A second add with the same id returns exactly the duplicate-id error.
        Assert.Equal([ErrorKeys.AllowedTenantIdAlreadyExists], service.AddAllowedTenant(beta));
        // An id that does not have the tenant id form is refused with at least one error.
        Assert.NotEmpty(service.AddAllowedTenant(new() { TenantId = "not a tenant id", Description = "x" }));

        var edit = service.GetAllowedTenantViewModel("BE_PelveTix_Tenant_Beta");
        // The edit model carries the old id, so an edit can change the tenant id itself.
        Assert.Equal("BE_PelveTix_Tenant_Beta", edit.OldTenantId);
        edit.Description = "Beta Ltd";
        edit.IsActive = false;
        Assert.Empty(service.EditAllowedTenant(edit));

        // Sorted ascending, Acme comes before Beta Ltd. Acme was added inactive and Beta was made
        // inactive by the edit.
        var list = service.GetAllowedTenantsList(sort: SortType.Ascending).Data;
        Assert.Equal(["Acme", "Beta Ltd"], list.Select(x => x.Description));
        Assert.All(list, x => Assert.False(x.IsActive));
        // An unknown id gives a model with a null tenant id, not a null model.
        Assert.Null(service.GetAllowedTenantViewModel("XX_PelveTix_Tenant_None").TenantId);
    }

    [Fact]
    public async Task SyncCustomFields_AddEditDelete()
    {
        using var db = new AdminDb();
        var service = Service(db);

        Assert.Empty(await service.AddAuthSyncCustomFieldAsync(new AddAuthSyncCustomFieldViewModel { CustomFieldId = "Phone", Description = "Work phone" }));
        Assert.Equal([ErrorKeys.AuthSyncCustomFieldIdAlreadyExists],
            await service.AddAuthSyncCustomFieldAsync(new AddAuthSyncCustomFieldViewModel { CustomFieldId = "Phone", Description = "Again" }));

        var model = (await service.GetAuthSyncCustomFieldViewModelAsync("Phone"))!;
        // An empty description is refused with the description-required error.
        model.Description = "";
        Assert.Equal([ErrorKeys.AuthSyncCustomFieldDescriptionRequired], await service.EditAuthSyncCustomFieldAsync(model));
        model.Description = "Mobile phone";
        Assert.Empty(await service.EditAuthSyncCustomFieldAsync(model));
        Assert.Equal("Mobile phone", Assert.Single(await service.GetCustomFieldsToSyncListAsync()).Description);

        // Delete reports true, and afterwards the view model for the id is null.
        Assert.True(await service.DeleteAuthSyncCustomFieldAsync("Phone"));
        Assert.Null(await service.GetAuthSyncCustomFieldViewModelAsync("Phone"));
    }
}
