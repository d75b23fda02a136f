/*
 * Hooks around a menu export: one before it with the root SubMenu, one for exported sub menu items
 * and link items by handle, and one after it with the root MenuItem. Every hook also receives the
 * ClaimsPrincipal.
 */
using System.Security.Claims;
using System.Threading.Tasks;

namespace PelveTix.Shared.Server.Services.Menu;

public interface IMenuExportPlugin
{
    Task OnBeforeExport(string menuIdentifier, SubMenu rootNode, ClaimsPrincipal claimsPrincipal);

    Task OnSubMenuItemExport(string handle, MenuItem exportedSubMenuItem, ClaimsPrincipal claimsPrincipal);

    Task OnMenuLinkItemExport(string handle, MenuItem exportedMenuLinkItem, ClaimsPrincipal claimsPrincipal);

    Task OnAfterExport(string menuIdentifier, MenuItem rootMenuItem, ClaimsPrincipal claimsPrincipal);
}
