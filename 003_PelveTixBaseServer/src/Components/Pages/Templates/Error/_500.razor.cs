/*
 * Renders an "Internal Server Error" page with fixed content in a split layout. A raw-markup image
 * column sits beside a card column holding a 500 image, message, home button and year footer; this
 * page has no brand block. Layout elements are opened through a helper that uses two sequence
 * numbers each and closed by one counted loop. Two browser functions are called after the first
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
    [Route("/blazor/templates/error-500")]
    [InteractiveServerRenderMode]
    public class _500 : ComponentBase
    {
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Set once from local time at construction.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each call consumes sequence and sequence + 1; for example, the call at 9 uses 9 and
            // 10, and the markup that follows takes 11.
            void OpenWithClass(int sequence, string element, string cssClass)
            {
                builder.OpenElement(sequence, element);
                builder.AddAttribute(sequence + 1, "class", cssClass);
            }

            OpenWithClass(0, "div", "auth-box p-0 w-100");
            OpenWithClass(2, "div", "row w-100 g-0");
            // This column is complete markup with its own closing tags, so it adds nothing to the
            // close count.
            builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ");
            OpenWithClass(5, "div", "col-xl-auto");
            OpenWithClass(7, "div", "card auth-box-form border-0 mb-0");
            OpenWithClass(9, "div", "card-body min-vh-100 d-flex flex-column justify-content-center");
            builder.AddMarkupContent(11, "<div class=\"p-2 text-center mt-auto\"><img src=\"/base/inspinia-blazor/images/svg/500.svg\" alt=\"500\" class=\"img-fluid\">\r\n                        <h3 class=\"fw-bold text-uppercase\">Internal Server Error</h3>\r\n                        <p class=\"text-muted\">Something went wrong on our end. Please try again later.</p>\r\n\r\n                        <button class=\"btn btn-primary mt-3 rounded-pill\" onclick=\"window.location.href='/'\">Go\r\n                            Home\r\n                        </button></div>\r\n\r\n                    ");
            OpenWithClass(12, "p", "text-center text-muted mt-auto mb-0");
            builder.AddMarkupContent(14, "\r\n                        © 2014 - ");
            builder.AddContent(15, FullYear);
            builder.AddContent(16, " Inspinia By ");
            builder.AddMarkupContent(17, "<span class=\"fw-semibold\">WebAppLayers</span>");

            // Six closes: the paragraph, card-body, card, col-xl-auto, the row and auth-box.
            for (var i = 0; i < 6; i++)
            {
                builder.CloseElement();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs once per instance, and loadApps is invoked only after loadConfig completes.
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
