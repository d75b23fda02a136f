/*
 * Inner menu node that holds child links and submenus and exports them recursively as a MenuItem
 * tree. Children get automatic sort orders 1, 2, 3… unless one is given. Export calls the plugin
 * for this node, keeps only the children the permission checker allows, exports each of them and
 * sorts the result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace PelveTix.Shared.Server.Services.Menu
{
    public class SubMenu : MenuItemBase
    {
        private readonly bool _alwaysExpanded;
        /// <summary>
        /// Starts at 1 and only advances when a child is added without an explicit sort order.
        /// </summary>
        private double _nextChildSortOrderValue;
        private IList<MenuItemBase> _children;
        /// <summary>
        /// Protected, so submenus are created through AddSubMenu or by derived classes; the default
        /// icon is "fa-circle-o".
        /// </summary>
        protected SubMenu(string label, double sortOrder,  string icon = "fa-circle-o", string handle = null, bool alwaysExpanded = false, string html = null)
        {
            Label = label;
            Icon = icon;
            Handle = handle;
            Html = html;
            _alwaysExpanded = alwaysExpanded;
            _children = new List<MenuItemBase>();
            _nextChildSortOrderValue = 1;
            SortOrder = sortOrder;
        }

        public SubMenu AddSubMenu(string label,  string icon = "fa-circle-o", double? sortOrder = default,  string handle = null, bool alwaysExpanded = false, string html = null)
        {
            // Example: AddLink with no order gets 1, AddLink with order 5 keeps 5 and leaves the
            // counter at 2, the next AddSubMenu with no order gets 2.
            if (!sortOrder.HasValue)
            {
                sortOrder = _nextChildSortOrderValue;
                _nextChildSortOrderValue += 1;
            }
            
            var sub = new SubMenu(label, sortOrder.Value,  icon, handle, alwaysExpanded, html);
            _children.Add(sub);
            return sub;
        }

        public MenuLink AddLink(string label, string href, string target = null, string icon = "fa-circle-o", double? sortOrder = default,  string handle = null, string html = null)
        {
            if (!sortOrder.HasValue)
            {
                sortOrder = _nextChildSortOrderValue;
                _nextChildSortOrderValue += 1;
            }

            var sub = new MenuLink(label, href, target, icon, sortOrder.Value, handle, html);
            _children.Add(sub);
            return sub;
        }

        /// <summary>
        /// Replaces the list but keeps the counter, so the next automatic child continues from
        /// where numbering left off.
        /// </summary>
        public void ClearChildren()
        {
            _children = new List<MenuItemBase>();
        }

        public override async Task<MenuItem> Export(IMenuPermissionChecker permissionChecker, IMenuExportPlugin menuExportPlugin, string currentPath, ClaimsPrincipal claimsPrincipal)
        {
            var currentItem = new MenuItem
            {
                Label = Label,
                Icon = Icon,
                SortOrder = SortOrder,
                AlwaysExpanded = _alwaysExpanded,
                Html = Html,
                Children = new List<MenuItem>()
            };

            // The plugin runs on this node before its children are added.
            await menuExportPlugin.OnSubMenuItemExport(Handle, currentItem, claimsPrincipal);
            // Children are visited by the base SortOrder field, which links do not set.
            foreach (var child in _children.OrderBy(x => x.SortOrder))
            {
                //we need to strip out only the submenus that the user has access to
                if (await permissionChecker.UserHasAccess(child))
                {
                    currentItem.Children.Add(await child.Export(permissionChecker, menuExportPlugin, currentPath, claimsPrincipal));
                }
            }
            // Re-sorting by the exported SortOrder puts links, whose order appears only in their
            // exported item, in their correct places among submenus.
            currentItem.Children = currentItem.Children.OrderBy(x => x.SortOrder).ToList();
            
            return currentItem;
        }
        
    }
}
