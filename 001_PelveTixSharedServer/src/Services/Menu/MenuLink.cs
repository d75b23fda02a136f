/*
 * Leaf menu node that exports its label, icon, link target and sort order as a MenuItem, then lets
 * the export plugin adjust it.
 */
using System.Security.Claims;
using System.Threading.Tasks;

namespace PelveTix.Shared.Server.Services.Menu
{
    public class MenuLink : MenuItemBase
    {
        private readonly string _href;
        private readonly string _target;
        /// <summary>
        /// Keeps the link's sort order apart from the base SortOrder field, which this constructor
        /// does not set; only the exported MenuItem carries this value.
        /// </summary>
        private readonly double _sortOrder;

        public MenuLink(string label, string href, string target, string icon, double sortOrder, string  handle, string html)
        {
            Label = label;
            Icon = icon;
            Handle = handle;
            Html = html;
            _sortOrder = sortOrder;
            _href = href;
            _target = target;
        }

        public override async Task<MenuItem> Export(IMenuPermissionChecker permissionChecker, IMenuExportPlugin menuExportPlugin, string currentPath, ClaimsPrincipal claimsPrincipal)
        {
            var menuLink = new MenuItem
            {
                Label = Label,
                Icon = Icon,
                Href = _href,
                Target = _target,
                SortOrder = _sortOrder,
                Html = Html
            };
            // The plugin receives the handle and the built item before it is returned, so it can
            // change the item's fields.
            await menuExportPlugin.OnMenuLinkItemExport(Handle, menuLink, claimsPrincipal);
            return menuLink;
        }
    }
}
