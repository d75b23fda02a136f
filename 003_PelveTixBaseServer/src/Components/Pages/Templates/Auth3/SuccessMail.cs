using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/auth-3-success-mail")]
    [SuccessMail.InteractiveServerRenderMode]
    public class SuccessMail : ComponentBase
    {
        /// <summary>
        /// Set once per instance from the server's local clock.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Six elements open (five div, one p) and six close; keep each sequence number tied to its
        /// call site when editing.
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
            // col-xl-auto sizes the form column to its content from the xl breakpoint up; below
            // that the column takes its full width.
            builder.AddAttribute(6, "class", "col-xl-auto");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            builder.AddMarkupContent(11,
                "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n" +
                "                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n" +
                "                    ");
            // The image, heading and button travel as one raw markup frame, so changes to any of
            // them are re-sent as a whole string.
            builder.AddMarkupContent(12,
                "<div class=\"mt-auto text-center\"><form><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img src=\"/base/inspinia-blazor/images/checkmark.png\" alt=\"dark logo\" height=\"64\"></div></div></div>\r\n\r\n" +
                "                            <h4 class=\"fw-bold text-center mb-4\">Well Done! Email verified Successfully</h4>\r\n\r\n" +
                "                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Bake to\r\n" +
                "                                    Dashboard</button></div></form></div>\r\n\r\n" +
                "                    ");
            // auth-3-sign-in has no leading slash and resolves against the document base URI.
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
            // Limits the interop to the first render, once the DOM exists.
            if (firstRender)
            {
                // Global functions on the window; loadConfig completes before loadApps runs, and a
                // JSException from either ends the method.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Puts the page in interactive server mode so the after-render calls can run.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
