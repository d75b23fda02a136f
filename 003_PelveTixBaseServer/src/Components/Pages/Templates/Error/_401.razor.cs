/*
 * Renders an "Unauthorized Access" page with fixed content, laid out as a two-column card. The
 * left column holds the brand, the 401 message with a home button and a year footer. The right
 * column is a decorative image panel hidden below the large breakpoint. Eleven elements are opened
 * by hand; four are closed to step back out of the left column, the right column is added as its
 * sibling, and the remaining seven are then closed. Browser functions run once, after the first
 * render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Error
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/error-401")]
    [InteractiveServerRenderMode]
    public class _401 : ComponentBase
    {
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Captured once from local time at construction.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The element and its class attribute take sequence and sequence + 1, so the calls
            // below step by 2, from 0 up to 22.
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
            // The home button navigates through an inline onclick in raw markup rather than
            // through a component event handler.
            builder.AddMarkupContent(21, "<div class=\"p-2 text-center\"><div class=\"error-wave-container justify-content-center gap-1\"><span class=\"error-wave-char\">4</span>\r\n                                                <span class=\"error-wave-char\">0</span>\r\n                                                <span class=\"error-wave-char\">1</span></div>\r\n\r\n                                            <h3 class=\"fw-bold\">Unauthorized Access</h3>\r\n                                            <p class=\"text-muted\"> You don't have permission to view this page.</p>\r\n\r\n                                            <button class=\"btn btn-primary mt-3 rounded-pill\" onclick=\"window.location.href='/'\">Back to Safety\r\n                                            </button></div>\r\n\r\n                                        ");
            OpenWithClass(22, "p", "text-center text-muted mt-5 mb-0");
            builder.AddMarkupContent(24, "\r\n                                            © 2014 - ");
            builder.AddContent(25, FullYear);
            builder.AddContent(26, " Inspinia By ");
            builder.AddMarkupContent(27, "<span class=\"fw-semibold\">WebAppLayers</span>");

            // Closes the footer paragraph, the inner card-body, the inner card and the col-lg-6
            // column. This leaves the g-0 row open, so the next column lands beside the first.
            for (var i = 0; i < 4; i++)
            {
                builder.CloseElement();
            }

            builder.AddMarkupContent(28, "\r\n                            ");
            // Added as complete raw markup, this column needs no close call and sits as a sibling
            // of col-lg-6 inside that row.
            builder.AddMarkupContent(29, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");

            // Closes the seven outer elements, from the g-0 row out to the auth-box div; the 4 + 7
            // closes equal the eleven opens.
            for (var i = 0; i < 7; i++)
            {
                builder.CloseElement();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Only on the first render, and loadConfig is awaited before loadApps starts.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
