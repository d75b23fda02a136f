using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth2
{
    /// <summary>
    /// Layout wraps the page in BaseLayout. The third attribute is the nested class declared below,
    /// named without its Attribute suffix.
    /// </summary>
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/auth-2-delete-account")]
    [DeleteAccount.InteractiveServerRenderMode]
    public class DeleteAccount : ComponentBase
    {
        /// <summary>
        /// Set once per component instance from the server's local clock, so an open page keeps the
        /// year it was created with.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Each builder call's sequence number is fixed to its call site so the renderer can diff
        /// successive renders; a new call needs its own unused number. Every OpenElement needs a
        /// matching CloseElement: nine elements open here (eight div, one p) and nine close.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "auth-box d-flex align-items-center");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container-xxl");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row align-items-center justify-content-center");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-xl-10");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card rounded-4");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row justify-content-between g-0");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col-lg-6");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card-body");
            // AddMarkupContent inserts the string as raw, unencoded HTML, so each fragment must be
            // well-formed on its own; the trailing line breaks and spaces only carry source
            // whitespace into the output.
            builder.AddMarkupContent(16,
                "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n" +
                "                                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n" +
                "                                ");
            builder.AddMarkupContent(17,
                "<div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img src=\"/base/inspinia-blazor/images/delete.png\" alt=\"dark logo\" height=\"64\"></div></div></div>\r\n\r\n" +
                "                                ");
            builder.AddMarkupContent(18, "<h4 class=\"fw-bold text-center mb-3\">Account Deactivated</h4>\r\n                                ");
            builder.AddMarkupContent(19,
                "<p class=\"text-muted text-center mb-4\">Your account is currently inactive. Reactivate\r\n" +
                "                                    now to regain access to all features and opportunities.</p>\r\n\r\n" +
                "                                ");
            builder.AddMarkupContent(20,
                "<div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Reactivate\r\n" +
                "                                        Now\r\n" +
                "                                    </button></div>\r\n\r\n\r\n" +
                "                                ");
            builder.OpenElement(21, "p");
            builder.AddAttribute(22, "class", "text-center text-muted mt-4 mb-0");
            builder.AddMarkupContent(23, "\r\n                                    © 2014 - ");
            // AddContent encodes the year as plain text, unlike the markup pieces around it.
            builder.AddContent(24, FullYear);
            builder.AddContent(25, " Inspinia By ");
            builder.AddMarkupContent(26, "<span class=\"fw-semibold\">WebAppLayers</span>");
            // Closes the p (21), then card-body (14) and col-lg-6 (12), so the block below becomes
            // a sibling column inside the row div (10).
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(27, "\r\n\r\n                        ");
            builder.AddMarkupContent(28,
                "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\">" +
                "<div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
            // Unwinds row (10), card (8), col-xl-10 (6), row (4), container-xxl (2) and the outer
            // auth-box div (0), in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // OnAfterRenderAsync runs after every render; this check limits the JavaScript calls
            // to the first, when the elements already exist in the DOM.
            if (firstRender)
            {
                // Both names resolve as global functions on the window. A missing one makes the
                // awaited call throw a JSException. loadApps starts only after loadConfig
                // completes.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies RenderMode.InteractiveServer to the class attribute; without it the page would
        /// render statically and neither the hook nor interop would run.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
