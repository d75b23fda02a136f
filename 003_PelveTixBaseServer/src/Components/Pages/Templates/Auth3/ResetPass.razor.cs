/*
 * Renders a forgot-password page with an email field, a terms checkbox, a send-request button, a
 * sign-in link and a year footer. It loads no script module. After the first interactive render,
 * it calls two global setup functions in order. The request form is raw markup, so nothing typed
 * is read by C# and no server call is made from this class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-3-reset-pass")]
[ResetPass.InteractiveServerRenderMode]
public class ResetPass:ComponentBase
{
    [Inject]
    IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Computed from the server's local clock when the instance is created, and not refreshed on
    /// later renders.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

    /// <summary>
    /// The builder opens six elements (box, row, column, card, card body, footer paragraph) and
    /// must close them in reverse order at the end. Each frame uses a fixed, unique, ascending
    /// sequence number so diffs align across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box p-0 w-100");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row w-100 g-0");
            // The image column is static markup and takes a single sequence number, because raw
            // markup is never diffed internally.
            builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n\r\n        ");

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "col-xl-auto");

                    builder.OpenElement(7, "div");
                    builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");

                        builder.OpenElement(9, "div");
                        builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
                        builder.AddMarkupContent(11, "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                    ");
                        // The email input is required, so browser validation stops submission
                        // while it is empty. The terms checkbox is neither required nor
                        // pre-checked, so the form can be submitted without ticking it.
                        builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Forgot Password ? | IN++</h4>\r\n                        <p class=\"text-muted auth-sub-text mx-auto\">Enter your email address and we'll send you a link\r\n                            to reset your password.</p>\r\n\r\n                        <form class=\"mt-4\"><div class=\"mb-3\"><div class=\"input-group\"><input type=\"email\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userEmail\" placeholder=\"Enter email\" required></div></div>\r\n\r\n                            <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" id=\"termAndPolicy\">\r\n                                    <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms & Policy</label></div></div>\r\n\r\n                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Send Request</button></div></form></div>\r\n\r\n                    ");
                        // The sign-in paragraph uses sequence 13, which moves the footer to 14
                        // through 19. Any new frame needs its own unique number.
                        builder.AddMarkupContent(13, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Return to <a href=\"auth-3-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p>\r\n\r\n                    ");

                            builder.OpenElement(14, "p");
                            builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
                            builder.AddMarkupContent(16, "\r\n                        © 2014 - ");
                            // Written through AddContent, so the year is encoded as text rather
                            // than parsed as HTML.
                            builder.AddContent(17, FullYear);
                            builder.AddContent(18, " Inspinia By ");
                            builder.AddMarkupContent(19, "<span class=\"fw-semibold\">WebAppLayers</span>");
                            builder.CloseElement();

                        builder.CloseElement();
                    builder.CloseElement();
                builder.CloseElement();
            builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Skipped during prerendering and on every later render; it runs only once, after the first
    /// interactive render has put the elements into the browser.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The two awaited calls run in order, so loadApps waits for loadConfig. If either
            // global function is missing or throws, a JSException comes back here.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A nested attribute class that returns RenderMode.InteractiveServer, so this page keeps a
    /// live server connection.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
