/*
 * Renders a "Request Timeout" page with fixed content inside a two-column card. The left column
 * carries the brand, the 408 message with a button back to the site root, and a year footer. The
 * right column is a decorative image panel hidden below the large breakpoint. Eleven elements are
 * opened by hand, four are closed to leave the left column, the right column is added as raw
 * markup in the same row, and seven more closes finish the tree. The browser functions loadConfig
 * and loadApps are called once, after the first render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Error
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/error-408")]
    [InteractiveServerRenderMode]
    public class _408 : ComponentBase
    {
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Computed from local time at construction; later renders reuse the same value.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Two sequence numbers per element, so the opens run from 0 to 18 in steps of 2 and
            // the footer paragraph takes 22 and 23.
            void OpenWithClass(int sequence, string element, string cssClass)
            {
                builder.OpenElement(sequence, element);
                builder.AddAttribute(sequence + 1, "class", cssClass);
            }

            OpenWithClass(0, "div", "auth-box d-flex align-items-center");
            OpenWithClass(2, "div", "container-xxl");
            OpenWithClass(4, "div", "row align-items-center justify-content-center");
            OpenWithClass(6, "div", "col-xl-10");
            OpenWithClass(8, "div", "card rounded-3 p-0 rounded-4");
            OpenWithClass(10, "div", "card-body p-0");
            OpenWithClass(12, "div", "row justify-content-between g-0");
            OpenWithClass(14, "div", "col-lg-6");
            OpenWithClass(16, "div", "card mb-0 border-0 rounded-4");
            OpenWithClass(18, "div", "card-body");
            builder.AddMarkupContent(20, "<div class=\"auth-brand text-center mb-3\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                            <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                                        ");
            // The button's inline onclick navigates in the browser and does not go through a
            // component event handler.
            builder.AddMarkupContent(21, "<div class=\"p-2 text-center\"><div class=\"error-wave-container error-text-alt justify-content-center gap-1\"><span class=\"error-wave-char\">4</span>\r\n                                                <span class=\"error-wave-char\">0</span>\r\n                                                <span class=\"error-wave-char\">8</span></div>\r\n\r\n                                            <h3 class=\"fw-bold text-uppercase\">Request Timeout</h3>\r\n                                            <p class=\"text-muted\">Your request took too long, and the server timed out.\r\n                                                Please try again later.</p>\r\n\r\n                                            <button class=\"btn btn-primary mt-3 rounded-pill\" onclick=\"window.location.href='/'\">Back to Safety</button></div>\r\n\r\n                                        ");
            OpenWithClass(22, "p", "text-center text-muted mt-5 mb-0");
            builder.AddMarkupContent(24, "\r\n                                            © 2014 - ");
            builder.AddContent(25, FullYear);
            builder.AddContent(26, " Inspinia By ");
            builder.AddMarkupContent(27, "<span class=\"fw-semibold\">WebAppLayers</span>");

            // Backs out of the left column by closing the paragraph, card-body, card and col-lg-6,
            // which leaves the g-0 row open.
            for (var i = 0; i < 4; i++)
            {
                builder.CloseElement();
            }

            builder.AddMarkupContent(28, "\r\n                            ");
            // This is a sibling of col-lg-6, so it must come after the four closes above and
            // before the seven below.
            builder.AddMarkupContent(29, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");

            // Closes the row, card-body, card, col-xl-10, the outer row, container-xxl and
            // auth-box, so opens and closes match at eleven.
            for (var i = 0; i < 7; i++)
            {
                builder.CloseElement();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Interop is deferred until after rendering, and each call is awaited in turn, so a
            // failure in loadConfig keeps loadApps from running.
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
