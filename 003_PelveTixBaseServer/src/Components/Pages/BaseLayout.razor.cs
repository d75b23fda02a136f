/*
 * Layout component whose output is just the routed page's Body, with no surrounding markup.
 */
using Microsoft.AspNetCore.Components;

namespace PelveTix.Base.Server.Components.Pages
{
    public class BaseLayout : LayoutComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Sequence number 0 suffices because this is the builder's only frame.
            __builder.AddContent(0, Body);
        }
    }
}
