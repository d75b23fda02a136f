using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit;

internal static class AuthSplitShell
{
    /// <summary>
    /// Footer used by pages whose secondary action is going back to the sign-in route; pages with a
    /// different footer pass their own markup instead.
    /// </summary>
    public const string ReturnToSignIn = "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Return to\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth-split/sign-in\">Sign\r\n                            in</a></p>\r\n                    ";

    /// <summary>
    /// The background-image column is added as the first child of the row, so it sits before the
    /// form column.
    /// </summary>
    private const string SideImage = "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ";

    private const string Brand = "<div class=\"auth-brand mb-0 text-center\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                        <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a></div>\r\n                    ";

    /// <summary>
    /// columnClass goes into a class attribute. content and footerLink are inserted as raw markup
    /// without HTML encoding, so they must be well-formed fragments.
    /// </summary>
    public static void Render(RenderTreeBuilder builder, string columnClass, string content, string footerLink)
    {
        // Sequence numbers 0 to 19 are fixed literals tied to each call site, and the renderer
        // diffs by them, so they must stay unique and increasing when calls are added or moved.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box p-0 w-100");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row w-100 g-0");
        builder.AddMarkupContent(4, SideImage);
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", columnClass);
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
        builder.AddMarkupContent(11, Brand);
        builder.AddMarkupContent(12, content);
        builder.AddMarkupContent(13, footerLink);
        builder.OpenElement(14, "p");
        builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
        builder.AddMarkupContent(16, "\r\n                        ©\r\n                        ");
        // The year comes from the server's local clock on each render and is added as encoded text
        // content, not markup.
        builder.AddContent(17, DateTime.Now.Year);
        builder.AddMarkupContent(18, "\r\n                        Inspinia — by\r\n                        ");
        builder.AddMarkupContent(19, "<span class=\"fw-bold\">WebAppLayers</span>");
        // These six closes match the six opened elements, closing the p, then the card body, card,
        // column, row and outer box; dropping one leaves the tree unbalanced.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
