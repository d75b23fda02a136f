using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// Shared layout of the auth template pages: centered column with brand block,
/// card and copyright footer.
/// </summary>
internal static class AuthPageFrame
{
    public static void Render(RenderTreeBuilder builder, string brandMarkup, string cardMarkup)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box overflow-hidden align-items-center d-flex");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row justify-content-center");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-xxl-4 col-md-6 col-sm-8");

        // Both strings go in as raw markup with no encoding, brand first and then card, inside the
        // innermost column div.
        builder.AddMarkupContent(8, brandMarkup);
        builder.AddMarkupContent(9, cardMarkup);

        // Copyright footer
        builder.OpenElement(10, "p");
        builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(12, "\r\n                    ©\r\n                    ");
        // The year comes from the server's local clock, and AddContent renders it as encoded text.
        builder.AddContent(13, (object)DateTime.Now.Year);
        builder.AddMarkupContent(14, "\r\n                    Inspinia — by\r\n                    ");
        builder.AddMarkupContent(15, "<span class=\"fw-bold\">WebAppLayers</span>");

        // Five closes match the four divs and the p opened above. Adding or removing an opened
        // element means changing this count.
        for (var i = 0; i < 5; i++)
        {
            builder.CloseElement();
        }
    }
}
