/*
 * Leaf menu entry holding a fixed link, exported as a MenuItem that carries its label, icon, href,
 * target and sort order.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu
{
    public class MenuLink : MenuItemBase
    {
        private readonly string _href;
        private readonly string _target;
        private readonly double _sortOrder;

        public MenuLink(string label, string href, string target, string icon, double sortOrder, string handle)
        {
            Label = label;
            Icon = icon;
            Handle = handle;

            _sortOrder = sortOrder;
            _href = href;
            _target = target;
        }

        /// <summary>
        /// The permission checker, plugin, path and user are not used here and no children are set.
        /// Handle is kept on the item but is not copied to the result.
        /// </summary>
        public override Task<MenuItem> Export(IMenuPermissionChecker permissionChecker,
            IMenuExportPlugin menuExportPlugin, string currentPath, ClaimsPrincipal claimsPrincipal)
        {
            var result = new MenuItem()
            {
                Label = Label,
                Icon = Icon,
                Href = _href,
                Target = _target,
                SortOrder = _sortOrder,
            };

            return Task.FromResult(result);
        }
    }
}
