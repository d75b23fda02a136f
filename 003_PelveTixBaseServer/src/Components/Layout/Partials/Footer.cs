using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Layout.Partials;

/// <summary>
/// Page footer of the template pages: the copyright line, with the year taken from the server's
/// clock at each render.
/// </summary>
public class Footer : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "footer");
        builder.AddAttribute(1, "class", "footer");
        builder.AddMarkupContent(2, "<div class=\"container-fluid\"><div class=\"row\"><div class=\"col-md-6 text-center text-md-start\">© 2014 - ");
        builder.AddContent(3, DateTime.Now.Year);
        builder.AddMarkupContent(4, " Inspinia By <span class=\"fw-semibold\">WebAppLayers</span></div></div></div>");
        builder.CloseElement();
    }
}
