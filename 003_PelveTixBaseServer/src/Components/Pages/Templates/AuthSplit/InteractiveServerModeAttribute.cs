/*
 * Render-mode attribute that makes each page it marks run with interactive server rendering.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit;

internal sealed class InteractiveServerModeAttribute : RenderModeAttribute
{
    public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
}
