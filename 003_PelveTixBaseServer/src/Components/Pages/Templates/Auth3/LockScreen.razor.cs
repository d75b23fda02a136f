/*
 * Renders a lock screen with a fixed avatar, a password box, an unlock button and a link back to
 * sign-in, plus a footer with the current year. The whole form is raw markup, and the C# reads no
 * input from it. After the first render in interactive server mode, the component calls two global
 * browser setup functions in sequence and never calls them again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-3-lock-screen")]
[LockScreen.InteractiveServerRenderMode]
public class LockScreen : ComponentBase
{
    [Inject]
    IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Filled from the server's clock when the instance is constructed and never updated, so every
    /// render of this instance shows the same year.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

    /// <summary>
    /// Six elements are opened by hand: the auth box, row, column, card, card body and footer
    /// paragraph. Their CloseElement calls at the end must unwind them in reverse order, or the
    /// tree is malformed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box p-0 w-100");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row w-100 g-0");
            // The left column is an empty image container with an overlay; it has no C# content
            // and no handlers.
            builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n\r\n        ");

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "col-xl-auto");

                    builder.OpenElement(7, "div");
                    builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");

                        builder.OpenElement(9, "div");
                        builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
                        builder.AddMarkupContent(11, "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                    ");
                        // The sign-in link uses a relative href, which the browser resolves
                        // against the document's base URI rather than this route's path.
                        builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Lock Screen ! | IN+</h4>\r\n                        <p class=\"text-muted mx-auto mb-5\">Let’s get you signed in. Enter your PIN to continue</p>\r\n\r\n\r\n\r\n                        <div class=\"text-center mb-4\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\" alt=\"thumbnail\">\r\n                            <h5 class=\"fs-md\">Jordan K.</h5></div>\r\n\r\n                        <form><div class=\"mb-3\"><div class=\"input-group\"><input type=\"password\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Enter password\" required></div></div>\r\n\r\n                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Unlock</button></div></form>\r\n\r\n                        <p class=\"mt-4 text-muted text-center mb-4\">\r\n                            Not you? Return to <a href=\"auth-3-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p></div>\r\n\r\n                    ");

                            builder.OpenElement(13, "p");
                            builder.AddAttribute(14, "class", "text-center text-muted mt-auto mb-0");
                            // The leading line break and spaces belong to the raw footer text that
                            // comes before the year.
                            builder.AddMarkupContent(15, "\r\n                        © 2014 - ");
                            builder.AddContent(16, FullYear);
                            builder.AddContent(17, " Inspinia By ");
                            builder.AddMarkupContent(18, "<span class=\"fw-semibold\">WebAppLayers</span>");
                            // This closes the footer paragraph. The next five closes end the card
                            // body, card, column, row and auth box, in that order.
                            builder.CloseElement();

                        builder.CloseElement();
                    builder.CloseElement();
                builder.CloseElement();
            builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Guarding on firstRender keeps the setup calls from running again on each re-render. The
    /// awaits run in order, so loadApps starts only after loadConfig has completed, and an
    /// exception from either stops the rest.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// The nested attribute supplies RenderMode.InteractiveServer, and the class-level attribute
    /// above points at it.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
