using Microsoft.AspNetCore.Mvc;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Configuration;

/// <summary>
/// Menu layer of the Base module for one of the admin menus (MAIN, SYSTEM, DEVELOPER, PROFILE):
/// links the module's admin pages, each behind the policy that its page requires.
/// </summary>
public class BaseMenuLayer : MenuLayerBase
{
    private readonly string _menuIdentifier;

    public BaseMenuLayer(string menuIdentifier)
    {
        _menuIdentifier = menuIdentifier;
    }

    /// <summary>
    /// The handle includes the menu identifier, so the four Base layers stay distinct from one
    /// another.
    /// </summary>
    public override string LayerHandle => "Base_" + _menuIdentifier;

    public override double LayerOrder => 0;

    /// <summary>
    /// Each instance serves exactly one menu. An identifier that the switch does not handle applies
    /// to its menu but adds no links.
    /// </summary>
    public override bool IsApplicableForMenuIdentifier(string menuIdentifier) => menuIdentifier == _menuIdentifier;

    public override void Apply(SubMenu rootNode, IUrlHelper urlHelper)
    {
        // The cases are case-sensitive and must match the identifiers passed in at startup: MAIN,
        // SYSTEM, DEVELOPER and PROFILE.
        switch (_menuIdentifier)
        {
            case "MAIN":
                // Content resolves ~ against the application's base path, so the links still work
                // when the application is hosted under a sub-path.
                rootNode.AddLink("Dashboard", urlHelper.Content("~/admin/blazor/"), icon: "fa-th-large");
                // Links added without Policy carry no policy requirement of their own.
                rootNode.AddLink("Persons", urlHelper.Content("~/admin/blazor/base-person"), icon: "fa-users");
                rootNode.AddLink("E-mail queue", urlHelper.Content("~/admin/blazor/email/list"), icon: "fa-envelope")
                    .Policy("PelveTix_Base_Policy_EmailQueueManage");
                rootNode.AddLink("GDPR", urlHelper.Content("~/admin/blazor/gdpr"), icon: "fa-shield")
                    .Policy("PelveTix_Base_Policy_GdprSpecification");
                rootNode.AddLink("Tenant migration", urlHelper.Content("~/admin/blazor/tenant-migration"), icon: "fa-exchange")
                    .Policy("PelveTix_Base_Policy_TenantMigrationAdmin");
                break;
            case "SYSTEM":
                rootNode.AddLink("System configuration", urlHelper.Content("~/admin/blazor/system-configuration"), icon: "fa-cogs")
                    .Policy("PelveTix_Base_Policy_SystemConfiguration");
                rootNode.AddLink("API clients", urlHelper.Content("~/admin/blazor/api-basic-auth-tenant-client"), icon: "fa-key")
                    .Policy("PelveTix_Base_Policy_ApiBasicAuthTenantClient");
                rootNode.AddLink("Auth configuration", urlHelper.Content("~/Admin/ConfigInfo"), icon: "fa-sitemap");
                rootNode.AddLink("Impersonate", urlHelper.Content("~/Admin/Impersonate"), icon: "fa-user-secret")
                    .Policy("PelveTix_Base_Policy_Impersonate");
                rootNode.AddLink("Background jobs", urlHelper.Content("~/hangfire"), icon: "fa-tasks")
                    .Policy("PelveTix_Base_Policy_BackgroundJobsManage");
                break;
            case "DEVELOPER":
                // Every developer link uses the same Developer policy, so one grant opens all
                // five.
                rootNode.AddLink("Settings", urlHelper.Content("~/admin/blazor/settings"), icon: "fa-sliders")
                    .Policy("PelveTix_Base_Policy_Developer");
                rootNode.AddLink("Auth sync", urlHelper.Content("~/Admin/AuthSync"), icon: "fa-refresh")
                    .Policy("PelveTix_Base_Policy_Developer");
                rootNode.AddLink("Export templates", urlHelper.Content("~/Admin/ExportTemplate/List"), icon: "fa-download")
                    .Policy("PelveTix_Base_Policy_Developer");
                rootNode.AddLink("Encryption", urlHelper.Content("~/Admin/DeveloperEncryption"), icon: "fa-lock")
                    .Policy("PelveTix_Base_Policy_Developer");
                rootNode.AddLink("Test room", urlHelper.Content("~/Admin/TestRoom"), icon: "fa-flask")
                    .Policy("PelveTix_Base_Policy_Developer");
                break;
            case "PROFILE":
                rootNode.AddLink("Choose tenant", urlHelper.Content("~/Admin/AccountLocal/ChooseTenantSignedIn?checkTenantSession=false"), icon: "fa-building");
                rootNode.AddLink("Sign out", urlHelper.Content("~/Admin/AccountLocal/Logout"), icon: "fa-sign-out");
                break;
        }
    }
}
