/*
 * Gives the chart pages' [InteractiveServerRenderMode] its meaning, interactive server-side
 * rendering, resolved from this namespace.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    internal sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
