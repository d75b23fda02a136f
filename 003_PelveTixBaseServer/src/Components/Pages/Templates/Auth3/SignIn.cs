using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/auth-3-sign-in")]
    [SignIn.InteractiveServerRenderMode]
    public class SignIn : ComponentBase
    {
        /// <summary>
        /// Computed once when the instance is constructed, from the server clock, and rendered in
        /// the footer.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Six elements open (five div, one p) and six close at the end; sequence numbers 0 to 19
        /// each belong to exactly one call.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "auth-box p-0 w-100");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row w-100 g-0");
            // Emitted before the form column, so the image sits to its left; the renderer treats
            // the whole fragment as a single markup unit.
            builder.AddMarkupContent(4,
                "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\">" +
                "<div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-auto");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            builder.OpenElement(9, "div");
            // min-vh-100 with a flex column lets the mt-auto blocks below push the form toward the
            // middle and the footer to the bottom.
            builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            builder.AddMarkupContent(11,
                "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n" +
                "                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n" +
                "                    ");
            // Typed values stay in the browser because nothing in this component reads the inputs.
            // The hrefs auth-3-reset-pass and auth-3-sign-up have no leading slash, so they
            // resolve against the document base URI, not the route path.
            builder.AddMarkupContent(12,
                "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Welcome to PelveTix</h4>\r\n" +
                "                        <p class=\"text-muted auth-sub-text mx-auto\">Let’s get you signed in. Enter your email and\r\n" +
                "                            password to continue.</p>\r\n\r\n" +
                "                        <form class=\"mt-4\"><div class=\"mb-3\"><div class=\"input-group\"><input type=\"email\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userEmail\" placeholder=\"Enter username or email\" required></div></div>\r\n\r\n" +
                "                            <div class=\"mb-3\"><div class=\"input-group\"><input type=\"password\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Enter password\" required></div></div>\r\n\r\n" +
                "                            <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" id=\"rememberMe\">\r\n" +
                "                                    <label class=\"form-check-label\" for=\"rememberMe\">Keep me signed in</label></div>\r\n\r\n" +
                "                                <a href=\"auth-3-reset-pass\" class=\"text-decoration-underline link-offset-3 text-muted\">Forgot Password?</a></div>\r\n\r\n" +
                "                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-bold py-2\">Sign In</button></div></form></div>\r\n\r\n" +
                "                    ");
            builder.AddMarkupContent(13,
                "<p class=\"text-muted text-center mt-4 mb-0\">\r\n" +
                "                        New here? <a href=\"auth-3-sign-up\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Create an account</a></p>\r\n\r\n" +
                "                    ");
            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
            builder.AddMarkupContent(16, "\r\n                        © 2014 - ");
            // Added as encoded text between the markup pieces; the surrounding strings are
            // constants.
            builder.AddContent(17, FullYear);
            builder.AddContent(18, " Inspinia By ");
            builder.AddMarkupContent(19, "<span class=\"fw-semibold\">WebAppLayers</span>");
            // Closes the footer p, card-body, card, col-md-auto column, row and outer auth-box
            // div, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limits the interop calls to the first render, after the DOM exists; a prerender pass
            // does not call this hook.
            if (firstRender)
            {
                // Resolved on the window; loadConfig finishes before loadApps is invoked, and an
                // exception from either ends the method.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Gives the page interactive server rendering, which the JavaScript calls above depend on.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
