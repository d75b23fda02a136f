using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services.AllowedTenants;
using PelveTix.Base.Core.Services.TenantSeed;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Models.TenantSeed;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class TenantServiceTests
{
    [Fact]
    public void AllowedTenants_Add_Edit_Delete_List_AndRequiredDescription()
    {
        using var db = new BaseCoreDb();
        var service = new AllowedTenantService(new BaseDbFactory(db.Options), NullLogger<AllowedTenantService>.Instance);

        Assert.True(service.Add(new AddAllowedTenantModel { TenantId = BaseCoreDb.TenantId, Description = "Test company", IsActive = true }).StatusOk);
        // IsActive is left unset, and the tenant is expected inactive afterwards, so the edit
        // writes the model's default false.
        Assert.True(service.Edit(new EditAllowedTenantModel { TenantId = BaseCoreDb.TenantId, OldTenantId = BaseCoreDb.TenantId, Description = "Test company AS" }).StatusOk);
        var tenant = Assert.Single(service.GetAll());
        Assert.Equal(("Test company AS", false), (tenant.Description, tenant.IsActive));

        // Renaming to an id that already exists is refused and keeps both tenants.
        Assert.True(service.Add(new AddAllowedTenantModel { TenantId = "DEMO_PelveTix_Tenant_Demo", Description = "Demo" }).StatusOk);
        // Renaming the test tenant to the demo id collides with the tenant just added.
        Assert.False(service.Edit(new EditAllowedTenantModel { TenantId = "DEMO_PelveTix_Tenant_Demo", OldTenantId = BaseCoreDb.TenantId, Description = "Test company AS" }).StatusOk);
        Assert.Equal(2, service.GetAll().Count);
        // The demo tenant is removed so the same id can be added again below with no description.
        Assert.True(service.Delete("DEMO_PelveTix_Tenant_Demo"));

        var noDescription = service.Add(new AddAllowedTenantModel { TenantId = "DEMO_PelveTix_Tenant_Demo", Description = "" });
        Assert.Contains(ErrorKeys.AllowedTenantDescriptionRequired, noDescription.FriendlyErrorMessages);

        Assert.True(service.Delete(BaseCoreDb.TenantId));
        Assert.Empty(service.GetAll());
    }

    [Fact]
    public void SeedDefinitions_Add_Edit_Delete_List_AndRequiredName()
    {
        using var db = new BaseCoreDb();
        // A seed definition points at a stored migration snapshot by id, so the snapshot is saved
        // first in its own context. Its Name is what the listing reports as
        // TenantMigrationSaveDataName.
        var snapshot = new TenantMigrationSaveData { Id = Guid.NewGuid(), Name = "Snapshot", SourceTenantId = BaseCoreDb.TenantId, JsonData = "{}", FilterJson = "{}", UserId = "USER_1" };
        using (var storage = db.NewContext()) { storage.Add(snapshot); storage.SaveChanges(); }
        var service = new TenantSeedDefinitionService(db.NewContext());

        var added = service.Add(new AddTenantSeedDefinitionModel { Name = "Starter", TenantMigrationSaveDataId = snapshot.Id, IsActive = true });
        Assert.True(added.StatusOk);
        // Add returns the new definition's Guid as a string.
        var id = Guid.Parse(added.EntityId);
        Assert.True(service.Edit(new EditTenantSeedDefinitionModel { Id = id, Name = "Starter kit", TenantMigrationSaveDataId = snapshot.Id, IsActive = true, InjectAtStartup = true }).StatusOk);
        // Both filters hold only because the edit set InjectAtStartup and kept IsActive.
        var listed = Assert.Single(service.GetAll(activeFlag: true, injectAtStartup: true));
        Assert.Equal(("Starter kit", "Snapshot"), (listed.Name, listed.TenantMigrationSaveDataName));

        // A name of only whitespace counts as missing.
        Assert.Contains(TenantSeedDefinitionService.NameMissingError, service.Add(new AddTenantSeedDefinitionModel { Name = " ", TenantMigrationSaveDataId = snapshot.Id }).FriendlyErrorMessages);

        Assert.True(service.Delete(id).StatusOk);
        Assert.Empty(service.GetAll());
    }
}
