/*
 * Renders the markup that BundlerService.Render returns for the "layout" key as raw, unescaped
 * content, and this is the only thing the component outputs.
 */
using PelveTix.Base.Server.Code.Bundler;
using Microsoft.AspNetCore.Components;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout;

public class BundlerLayout : ComponentBase
{
    [Inject]
    private BundlerService BundlerService { get; set; } = null!;
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddContent(0, (MarkupString)BundlerService.Render("layout").ToString());
    }
}
