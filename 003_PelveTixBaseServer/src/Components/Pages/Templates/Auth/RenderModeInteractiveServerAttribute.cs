using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// Marks a component to be rendered in interactive server mode.
/// </summary>
internal sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
{
    /// <summary>
    /// Pages with this attribute run on a server circuit, which the JS interop calls in
    /// OnAfterRenderAsync need.
    /// </summary>
    public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
}
