using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Services.ContextSettings;
using Xunit;

namespace PelveTix.Tests.SharedServer;

public class ContextSettingServiceTests
{
    /// <summary>
    /// One service instance is shared by every test, so each test registers its settings under a
    /// Guid-suffixed name to keep the settings of one test out of another.
    /// </summary>
    private static readonly ContextSettingService Service = new(new ContextSettingListManager(),
        new ISettingDataType[] { new SettingDataTypeDefinition.SettingUserDataType(), new SettingDataTypeDefinition.SettingDefaultDataType(), new SettingDataTypeDefinition.SettingTenantDataType() },
        new AuthContractJsonConverter());

    /// <summary>
    /// The user id is sent as a "userid" claim and the tenant id as a cookie. A null argument
    /// leaves that claim or cookie out, so the lookup falls back to the next less specific level.
    /// </summary>
    private static HttpContext Request(string? userId, string? tenantId)
    {
        var context = new DefaultHttpContext
        {
            RequestServices = new ServiceCollection().AddSingleton(new AppSettings { CookiesSettings = new CookiesSettings { Prefix = "p_" } }).BuildServiceProvider(),
            User = new ClaimsPrincipal(new ClaimsIdentity(userId == null ? Array.Empty<Claim>() : new[] { new Claim("userid", userId) }, "test")),
        };
        if (tenantId != null)
        {
            // The cookie name starts with the "p_" prefix registered in AppSettings above.
            context.Request.Headers.Cookie = "p_ActiveTenantId=" + tenantId;
        }
        return context;
    }

    [Fact]
    public void Value_ComesFromTheMostSpecificLevel_AndAnUpdateReplacesIt()
    {
        var name = "test.context." + Guid.NewGuid();
        Assert.True(Service.AddNewSettingWithDefaultObjectValue(name, "description", "default", "module").StatusOk);
        Assert.True(Service.AppendOrUpdateSettingValue(name, new SettingDataTypeDefinition.SettingTenantDataType(), "tenant", "t1").StatusOk);
        Assert.True(Service.AppendOrUpdateSettingValue<SettingDataTypeDefinition.SettingUserDataType>(name, "user", "u1").StatusOk);

        // With no user and no tenant, the default applies. User u2 has no value of its own, so
        // tenant t1's value applies. Only u1 gets the user-level value.
        Assert.Equal("default", Service.GetSettingStringValue(name, Request(null, null)));
        Assert.Equal("tenant", Service.GetSettingStringValue(name, Request("u2", "t1")));
        Assert.Equal("user", Service.GetSettingStringValue(name, Request("u1", "t1")));

        Assert.True(Service.AppendOrUpdateSettingValue(name, new SettingDataTypeDefinition.SettingTenantDataType(), "tenant2", "t1").StatusOk);
        Assert.Equal("tenant2", Service.GetSettingStringValue(name, Request(null, "t1")));
        // A value differing only in letter case still replaces the stored one and comes back with
        // its case kept.
        Assert.True(Service.AppendOrUpdateSettingValue(name, new SettingDataTypeDefinition.SettingTenantDataType(), "Tenant2", "t1").StatusOk);
        Assert.Equal("Tenant2", Service.GetSettingStringValue(name, Request(null, "t1")));
        // An int for a string setting is rejected, and so is a tenant-level value with no tenant
        // id.
        Assert.False(Service.AppendOrUpdateSettingValue(name, new SettingDataTypeDefinition.SettingTenantDataType(), 5, "t1").StatusOk);
        Assert.False(Service.AppendOrUpdateSettingValue(name, new SettingDataTypeDefinition.SettingTenantDataType(), "x", null).StatusOk);
    }

    [Fact]
    public void MissingSetting_ThrowsOrGivesEmpty_AndTranslationsMergeOverLevels()
    {
        var param = new SettingDataTypeValidateParam { TenantId = "t1" };
        // The HttpContext overload throws for an unknown name. The overload taking true returns an
        // empty string, or false for a boolean, instead.
        Assert.Throws<ArgumentException>(() => Service.GetSettingStringValue("test.missing", Request(null, null)));
        Assert.Equal(string.Empty, Service.GetSettingStringValue("test.missing", param, true));
        Assert.False(Service.GetSettingBooleanValue("test.missing", param, true));

        var name = "test.translation." + Guid.NewGuid();
        Service.AddNewSettingWithDefaultObjectValue(name, "description", "{\"en\":{\"a\":\"A\",\"b\":\"B\"}}", "module");
        Service.AppendOrUpdateSettingValue(name, new SettingDataTypeDefinition.SettingTenantDataType(), "{\"en\":{\"b\":\"B2\"},\"sv\":{\"a\":\"Å\"}}", "t1");

        // The tenant JSON merges key by key over the default. en.b becomes B2, en.a stays A, and
        // sv is added.
        Assert.Equal("{\"en\":{\"a\":\"A\",\"b\":\"B2\"},\"sv\":{\"a\":\"Å\"}}", Service.GetSettingTranslationAreaJsonValue(name, param));
        // Without a tenant id, only the default translations are returned.
        Assert.Equal("{\"en\":{\"a\":\"A\",\"b\":\"B\"}}", Service.GetSettingTranslationAreaJsonValue(name, new SettingDataTypeValidateParam()));
        Assert.Throws<ArgumentException>(() => Service.GetSettingTranslationAreaJsonValue("test.missing", param));
    }
}
