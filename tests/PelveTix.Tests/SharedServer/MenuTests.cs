using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Server.Areas.Admin.Code.Services.Menu;
using PelveTix.Shared.Server.Services.Menu;
using Xunit;

namespace PelveTix.Tests.SharedServer;

public class MenuTests
{
    /// <summary>
    /// Adds a fixed menu to "main" that exercises policy, custom-check, sort-order and
    /// authentication rules.
    /// </summary>
    private class TestLayer : MenuLayerBase
    {
        public override string LayerHandle => "test";
        public override double LayerOrder => 1;
        public override bool IsApplicableForMenuIdentifier(string menuIdentifier) => menuIdentifier == "main";

        public override void Apply(SubMenu rootNode, IUrlHelper urlHelper)
        {
            var admin = rootNode.AddSubMenu("Admin");
            // Second is added first, but its sortOrder of 5 puts it after First and Custom, which
            // keep their insertion order.
            admin.AddLink("Second", "/b", sortOrder: 5);
            admin.AddLink("First", "/a");
            // The signed-in test user has no admin role, so this link is hidden.
            admin.AddLink("Secret", "/s").Policy("Admins");
            admin.AddLink("Custom", "/c").RequireCustomAccessCheck((user, _, _) => user.HasClaim("x", "1"));
            // Shown only to users who are not signed in.
            rootNode.AddLink("Login", "/login").UnauthenticatedUsersOnly();
            rootNode.AddLink("Help", "/help").DoNotRequireAuthentication();
        }
    }

    private class LayerProvider : IMenuLayerProvider
    {
        public IList<MenuLayerBase> GetLayers() => new List<MenuLayerBase> { new TestLayer() };
    }

    /// <summary>
    /// Every hook does nothing, so the menu is exported as the layer builds it.
    /// </summary>
    private class NoPlugin : IMenuExportPlugin
    {
        public Task OnBeforeExport(string menuIdentifier, SubMenu rootNode, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;
        public Task OnSubMenuItemExport(string handle, MenuItem exportedSubMenuItem, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;
        public Task OnMenuLinkItemExport(string handle, MenuItem exportedMenuLinkItem, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;
        public Task OnAfterExport(string menuIdentifier, MenuItem rootMenuItem, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;
    }

    private static async Task<IEnumerable<MenuItem>> GetMenu(ClaimsPrincipal user)
    {
        // The "Admins" policy name must match the one used by the Secret link.
        var authorization = new ServiceCollection().AddLogging()
            .AddAuthorization(o => o.AddPolicy("Admins", p => p.RequireRole("admin")))
            .BuildServiceProvider().GetRequiredService<IAuthorizationService>();
        var urlHelper = new UrlHelper(new ActionContext(new Microsoft.AspNetCore.Http.DefaultHttpContext(), new Microsoft.AspNetCore.Routing.RouteData(), new Microsoft.AspNetCore.Mvc.Abstractions.ActionDescriptor()));
        return await new Menu(new LayerProvider()).Get("main", new MenuPermissionChecker(authorization, user), urlHelper, new NoPlugin(), user);
    }

    [Fact]
    public async Task SignedInUser_SeesItemsByPolicyAndCustomCheck_InSortOrder()
    {
        var user = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("x", "1") }, "test"));

        var menu = (await GetMenu(user)).ToList();

        Assert.Equal(new[] { "Admin", "Help" }, menu.Select(x => x.Label));
        Assert.Equal(new[] { "First", "Custom", "Second" }, menu[0].Children.Select(x => x.Label));
    }

    [Fact]
    public async Task AnonymousUser_SeesOnlyOpenAndSignedOutItems()
    {
        var menu = await GetMenu(new ClaimsPrincipal(new ClaimsIdentity()));

        // The Admin submenu is left out entirely for an anonymous user.
        Assert.Equal(new[] { "Login", "Help" }, menu.Select(x => x.Label));
    }
}
