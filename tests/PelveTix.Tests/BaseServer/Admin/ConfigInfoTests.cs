using PelveTix.Base.Core.Data.ConfigImporters.Applications;
using PelveTix.Base.Core.Definitions.Master;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The auth-configuration viewer over saved application configs.
/// </summary>
public class ConfigInfoTests
{
    /// <summary>
    /// Role names appear both as RoleConfig.Name and as the claim values that the policies require
    /// or allow.
    /// </summary>
    private const string Admin = "Test SystemAdmin";
    private const string Developer = "Test Developer";

    /// <summary>
    /// Shaped like SharedAppConfigDefinition's application: roles name their component, the admin
    /// policy requires the admin role and the developer policy allows either role.
    /// </summary>
    private static ApplicationConfig TestApplication() => new()
    {
        ApplicationId = "PT_Test_Application_TestApp",
        Name = "Test app",
        ComponentConfigs = [new ComponentConfig { ComponentId = "PT_Test_Component_Core", Name = "Core", SortOrder = 1 }],
        Roles =
        [
            new RoleConfig { RoleId = "PT_Test_Role_Admin", Name = Admin, ComponentConfig = new ComponentConfig { Name = "Core" } },
            new RoleConfig { RoleId = "PT_Test_Role_Dev", Name = Developer, ComponentConfig = new ComponentConfig { Name = "Core" } },
        ],
        Policies =
        [
            new PolicyConfig { Name = "Policy_Admin", RequiredClaim = new PolicyClaimConfig { ClaimType = "role", RequiredValues = [Admin] } },
            new PolicyConfig { Name = "Policy_Developer", RequiredClaim = new PolicyClaimConfig { ClaimType = "role", AllowedValues = [Developer, Admin] } },
        ],
    };

    [Fact]
    public void RolesPoliciesAndComponents_OfASavedApplication()
    {
        using var db = new AdminDb();
        // The importer writes the application config to storage.
        new ApplicationConfigSaveDataImporter(db.NewContext(), new UtcDateTimeProvider()).Import([TestApplication()]);
        var appId = TestApplication().ApplicationId;
        // The definition master knows no application here, so the saved config is read.
        var service = new ConfigInfoWebAppService(db.NewContext(), new AppConfigDefinitionsMaster(), null!);
        // Clears the cached applications so the saved config is read fresh.
        service.ClearConfigInfoApplications();

        // Developer appears only in Policy_Developer's allowed values.
        var developer = Assert.Single(service.GetRoles(appId, roleName: Developer).Roles);
        Assert.Equal("Core", developer.ComponentName);
        Assert.Equal(["Policy_Developer"], developer.PolicyNames);

        // The admin role is required by its own policy and allowed by the other.
        var adminPolicies = service.GetPolicies(appId, roleName: Admin).Policies;
        // Admin is a required value in one policy and an allowed value in the other; both count
        // for the role.
        Assert.Contains(adminPolicies, x => x.Name == "Policy_Admin" && x.RequiredRoleNames.Contains(Admin));
        Assert.Contains(adminPolicies, x => x.Name == "Policy_Developer" && x.AllowedRoleNames.Contains(Admin));
        // Developer is not listed under Policy_Admin, which requires Admin.
        Assert.Equal(["Policy_Developer"], service.GetPolicies(appId, roleName: Developer).Policies.Select(x => x.Name));

        // Roles carry only the component's Name, and both are expected under the single component.
        var component = Assert.Single(service.GetComponents(appId).Components);
        Assert.Equal([Admin, Developer], component.RoleNames);
        Assert.Equal(2, service.GetRoles(appId, componentId: component.ComponentId).Roles.Count);
        // An unknown component id gives an empty list, not an error.
        Assert.Empty(service.GetRoles(appId, componentId: "unknown").Roles);
    }

    [Fact]
    public void SavedApplications_AreReadOnceUntilCleared()
    {
        using var db = new AdminDb();
        var service = new ConfigInfoWebAppService(db.NewContext(), new AppConfigDefinitionsMaster(), null!);
        // Starts from an empty cache over an empty database.
        service.ClearConfigInfoApplications();
        Assert.Empty(service.GetApplicationConfigsFromCacheAndStorage().Applications);

        new ApplicationConfigSaveDataImporter(db.NewContext(), new UtcDateTimeProvider()).Import([TestApplication()]);

        // The earlier empty read was cached, so the import is not seen until the cache is cleared.
        Assert.Empty(service.GetApplicationConfigsFromCacheAndStorage().Applications);
        service.ClearConfigInfoApplications();
        var saved = Assert.Single(service.GetApplicationConfigsFromCacheAndStorage().Applications);
        Assert.Equal(2, saved.Roles.Count);
        // A direct read from storage agrees with the cached application.
        Assert.Equal(saved.Name, service.GetApplicationConfigFromStorage(saved.ApplicationId).Name);
    }
}
