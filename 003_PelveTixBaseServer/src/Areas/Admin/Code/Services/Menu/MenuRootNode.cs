/*
 * Top SubMenu named "Root" that Menu fills from layers; only its children reach callers.
 */
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu
{
    public class MenuRootNode : SubMenu
    {
        public MenuRootNode() : base("Root", 1, "fa-circle-o")
        {
        }
    }
}
