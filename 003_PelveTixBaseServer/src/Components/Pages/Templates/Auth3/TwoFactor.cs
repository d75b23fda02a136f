/*
 * Renders a two-factor code entry screen in the split auth layout: six text boxes, a masked
 * destination line, a confirm button, and resend and call links. The masked value and all wording
 * are fixed markup, so the page identifies no user, and this component never reads the entered
 * code. After the first interactive render it imports a script module, then calls loadTwoFactor
 * and the two shared setup functions, each awaited in turn.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/auth-3-two-factor")]
    [TwoFactor.InteractiveServerRenderMode]
    public class TwoFactor : ComponentBase
    {
        /// <summary>
        /// Module reference returned by the dynamic import; null until the first interactive render
        /// has completed it.
        /// </summary>
        private IJSObjectReference _module;
        /// <summary>
        /// Computed once per instance from the server clock.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Six elements open (five div, one p) and six close at the end; sequence numbers 0 to 19
        /// stay fixed to their calls.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "auth-box p-0 w-100");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row w-100 g-0");
            builder.AddMarkupContent(4,
                "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\">" +
                "<div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n\r\n        ");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-xl-auto");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            builder.AddMarkupContent(11,
                "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n" +
                "                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n" +
                "                    ");
            // The six inputs have no id or name and share the two-factor parent div, so any client
            // behaviour has to locate them through that container. The "#" links only point at the
            // page's own fragment. The whole block is one raw markup frame.
            builder.AddMarkupContent(12,
                "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Two-Factor Verification ! | IN+</h4>\r\n" +
                "                        <p class=\"text-muted mx-auto mb-5\">Let’s get you signed in. Enter your PIN to continue</p>\r\n\r\n" +
                "                        <div class=\"text-center mb-4\"><h5 class=\"text-muted fs-base mb-3\">We've emailed you a 6-digit verification code we sent to\r\n" +
                "                            </h5>\r\n\r\n" +
                "                            <div class=\"fw-bold fs-3\">******6789</div></div>\r\n\r\n" +
                "                        <form><label class=\"form-label d-flex\">Enter your 6-digit code <span class=\"text-danger\">*</span></label>\r\n" +
                "                            <div class=\"d-flex gap-2 mb-3 two-factor\"><input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n" +
                "                                <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n" +
                "                                <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n" +
                "                                <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n" +
                "                                <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n" +
                "                                <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required></div>\r\n\r\n" +
                "                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Confirm</button></div></form>\r\n\r\n" +
                "                        <p class=\"mt-4 text-muted text-center mb-4\">Don’t have a code? <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Resend</a> or <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Call Us</a></p></div>\r\n\r\n" +
                "                    ");
            // Relative href; it resolves against the document base URI.
            builder.AddMarkupContent(13,
                "<p class=\"text-muted text-center mt-4 mb-0\">\r\n" +
                "                        Return to <a href=\"auth-3-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p>\r\n\r\n" +
                "                    ");
            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
            builder.AddMarkupContent(16, "\r\n                        © 2014 - ");
            builder.AddContent(17, FullYear);
            builder.AddContent(18, " Inspinia By ");
            builder.AddMarkupContent(19, "<span class=\"fw-semibold\">WebAppLayers</span>");
            // Closes the footer p, card-body, card, column, row and outer auth-box div.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The first-render check ensures the script and calls below see the rendered inputs in
            // the DOM and run only once per instance.
            if (firstRender)
            {
                // Dynamic import through the runtime: the await completes only once the module has
                // been fetched and evaluated, and a load failure throws here and skips the later
                // calls.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/auth-two-factor.js");

                // Called on the window rather than through _module, after the import and before
                // the shared setup functions.
                await JsRuntime.InvokeVoidAsync("loadTwoFactor");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Provides interactive server mode, which the import and JavaScript calls above rely on.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
