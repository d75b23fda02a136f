using PelveTix.Base.Core.Services.Setting;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.Settings;
using Xunit;
using static PelveTix.Shared.Core.Definitions.Settings.SettingDataTypeDefinition;

namespace PelveTix.Tests.BaseCore;

/// <summary>
/// Setting values are stored per level (default, tenant, user) and read back for a list of entity
/// ids.
/// </summary>
public class SettingEntityServiceTests
{
    private const string Skin = "Theme.Skin";

    /// <summary>
    /// Registers the three levels, then defines Skin as a string setting that both tests write to.
    /// </summary>
    private static async Task<SettingEntityService> ServiceWithSkinSetting(BaseCoreDb db)
    {
        var service = new SettingEntityService(db.NewContext(), new UtcDateTimeProvider(), db.IdHelper());
        await service.AddDataTypeAsync(new SettingDefaultDataType());
        await service.AddDataTypeAsync(new SettingTenantDataType());
        await service.AddDataTypeAsync(new SettingUserDataType());
        await service.AddDefinitionAsync(typeof(string), new SettingEntityDefinitionAddModel { SettingName = Skin, Description = "Body skin" });
        return service;
    }

    [Fact]
    public async Task Values_ResolveToTheHighestLevelOfTheContext_AndAddingAgainOverwrites()
    {
        using var db = new BaseCoreDb();
        var service = await ServiceWithSkinSetting(db);
        await service.AddValueAsync<SettingTenantDataType>(Skin, BaseCoreDb.TenantId, "skin-1");
        await service.AddValueAsync<SettingUserDataType>(Skin, "USER_1", "skin-2");

        // With both the tenant and the user id given, the user's value is returned alone.
        Assert.Equal("skin-2", Assert.Single(await service.GetSettingValuesHigestOrder(Skin, [BaseCoreDb.TenantId, "USER_1"])).Data);
        // USER_2 has no value of its own, so the tenant's value is returned.
        Assert.Equal("skin-1", Assert.Single(await service.GetSettingValuesHigestOrder(Skin, [BaseCoreDb.TenantId, "USER_2"])).Data);
        // A tenant with no value gets an empty list, not a default.
        Assert.Empty(await service.GetSettingValuesHigestOrder(Skin, ["OTHER_Base_Tenant_Other"]));

        // Adding for the same tenant again replaces the value: one row remains, holding the new
        // data.
        await service.AddValueAsync<SettingTenantDataType>(Skin, BaseCoreDb.TenantId, "skin-3");
        var tenantValue = Assert.Single(await service.GetTenantEntityValuesAsync([BaseCoreDb.TenantId]));
        Assert.Equal(("skin-3", Skin), (tenantValue.Data, tenantValue.SettingName));
        Assert.Equal("USER_1", Assert.Single(await service.GetUserEntityValuesAsync("USER_1")).EntityId);
    }

    [Fact]
    public async Task EmptyNameOrEntityId_AreValidationErrors()
    {
        using var db = new BaseCoreDb();
        var service = await ServiceWithSkinSetting(db);

        var noName = await Assert.ThrowsAsync<CustomValidationException>(() =>
            service.AddDefinitionAsync(typeof(string), new SettingEntityDefinitionAddModel { SettingName = "" }));
        Assert.Contains("SettingName is required", noName.ErrorKeys);

        var noUser = await Assert.ThrowsAsync<CustomValidationException>(() =>
            service.AddValueAsync<SettingUserDataType>(Skin, "", "skin"));
        Assert.Contains("UserId is required", noUser.ErrorKeys);
    }
}
