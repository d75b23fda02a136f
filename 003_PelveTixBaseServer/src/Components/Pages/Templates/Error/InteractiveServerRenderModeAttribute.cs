/*
 * Provides an attribute that, when placed on a component, makes it render in interactive server
 * render mode.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.Pages.Templates.Error
{
    internal sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
