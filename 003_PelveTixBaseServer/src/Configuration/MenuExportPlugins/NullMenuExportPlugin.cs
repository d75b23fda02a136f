using System.Security.Claims;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Configuration.MenuExportPlugins;

/// <summary>
/// The menu export plugin of a module that changes nothing: the menu is exported as its layers
/// build it.
/// </summary>
public class NullMenuExportPlugin : IMenuExportPlugin
{
    public Task OnBeforeExport(string menuIdentifier, SubMenu rootNode, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;

    public Task OnSubMenuItemExport(string handle, MenuItem exportedSubMenuItem, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;

    public Task OnMenuLinkItemExport(string handle, MenuItem exportedMenuLinkItem, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;

    public Task OnAfterExport(string menuIdentifier, MenuItem rootMenuItem, ClaimsPrincipal claimsPrincipal) => Task.CompletedTask;
}
