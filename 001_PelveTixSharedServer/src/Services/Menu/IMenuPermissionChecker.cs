/*
 * Asynchronously answers whether access to a menu item is granted.
 */
using System.Threading.Tasks;

namespace PelveTix.Shared.Server.Services.Menu;

public interface IMenuPermissionChecker
{
    Task<bool> UserHasAccess(MenuItemBase item);
}
