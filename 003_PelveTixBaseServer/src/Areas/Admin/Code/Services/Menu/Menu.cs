/*
 * Builds a navigation menu for a given menu identifier. Get creates a fresh MenuRootNode and
 * applies each layer from the IMenuLayerProvider whose IsApplicableForMenuIdentifier accepts the
 * identifier. It then lets the export plugin act on the tree before export and on the exported
 * result after it. The export receives the permission checker, the current request path and the
 * user. Only the root's children are returned, so the root itself never reaches callers. The
 * second overload wraps an IMenuUrlBuilder and an explicit path as an IUrlHelper and delegates to
 * the first.
 */
using System.Security.Claims;
using PelveTix.Shared.Server.Services.Menu;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu
{
    public class Menu
    {
        private readonly IMenuLayerProvider _menuLayerProvider;

        public Menu(IMenuLayerProvider menuLayerProvider)
        {
            _menuLayerProvider = menuLayerProvider;
        }

        public async Task<IEnumerable<MenuItem>> Get(string menuIdentifier, IMenuPermissionChecker menuPermissionChecker, IUrlHelper urlHelper, IMenuExportPlugin menuExportPlugin,
            ClaimsPrincipal user)
        {
            var layers = _menuLayerProvider.GetLayers();
            // Layers with a lower LayerOrder are applied first, so later layers are applied on top
            // of what earlier ones added.
            var sortedLayers = layers.OrderBy(x => x.LayerOrder).ToList();

            var rootNode = new MenuRootNode();
            foreach (var layer in sortedLayers)
            {
                if (layer.IsApplicableForMenuIdentifier(menuIdentifier))
                {
                    layer.Apply(rootNode, urlHelper);
                }
            }

            await menuExportPlugin.OnBeforeExport(menuIdentifier, rootNode, user);

            string currentPath = null;
            // Without an action context the path stays null and is passed to Export as null.
            if (urlHelper.ActionContext != null)
            {
                currentPath = urlHelper.ActionContext.HttpContext.Request.Path.Value;
            }

            var menu = await rootNode.Export(menuPermissionChecker, menuExportPlugin, currentPath, user);

            await menuExportPlugin.OnAfterExport(menuIdentifier, menu, user);

            return menu.Children;
        }

        /// <summary>
        /// The form the Blazor admin uses: links come from the URL builder and the current path is
        /// given, as there is no MVC request.
        /// </summary>
        public Task<IEnumerable<MenuItem>> Get(string menuIdentifier, IMenuPermissionChecker menuPermissionChecker, IMenuUrlBuilder urlBuilder, IMenuExportPlugin menuExportPlugin,
            MenuEvaluationContext evaluationContext, string currentPath)
        {
            return Get(menuIdentifier, menuPermissionChecker, new MenuUrlBuilderUrlHelper(urlBuilder, currentPath), menuExportPlugin, evaluationContext.User);
        }
    }
}
