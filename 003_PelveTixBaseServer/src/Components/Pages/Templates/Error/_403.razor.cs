/*
 * Renders a "Forbidden" page with fixed content in a full-width row. A decorative image column
 * comes first as raw markup, then a form-style card column holding the brand, the 403 message with
 * a home button and a year footer. Layout divs are opened by hand with paired sequence numbers and
 * closed by one counted loop. After the first render, two browser functions are called in order.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Error
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/error-403")]
    [InteractiveServerRenderMode]
    public class _403 : ComponentBase
    {
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Set once from local time at construction.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Uses sequence and sequence + 1, so after the markup at 4 the next call starts at 5
            // and the numbers stay unique.
            void OpenWithClass(int sequence, string element, string cssClass)
            {
                builder.OpenElement(sequence, element);
                builder.AddAttribute(sequence + 1, "class", cssClass);
            }

            OpenWithClass(0, "div", "auth-box p-0 w-100");
            OpenWithClass(2, "div", "row w-100 g-0");
            // The image column is self-contained markup with its own closing tags, so it needs no
            // close call below.
            builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ");
            OpenWithClass(5, "div", "col-xl-auto");
            OpenWithClass(7, "div", "card auth-box-form border-0 mb-0");
            OpenWithClass(9, "div", "card-body min-vh-100 d-flex flex-column justify-content-center");
            builder.AddMarkupContent(11, "<div class=\"auth-brand text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                    ");
            // The home button's inline onclick navigates in the browser without a component event
            // handler.
            builder.AddMarkupContent(12, "<div class=\"p-2 text-center mt-auto\"><div class=\"error-glitch\" data-text=\"403\">403</div>\r\n                        <h3 class=\"fw-bold text-uppercase\">Forbidden</h3>\r\n                        <p class=\"text-muted\">You don't have permission to access this resource.</p>\r\n\r\n                        <button class=\"btn btn-primary mt-3 rounded-pill\" onclick=\"window.location.href='/'\">Go\r\n                            Home</button></div>\r\n\r\n                    ");
            OpenWithClass(13, "p", "text-center text-muted mt-auto mb-0");
            builder.AddMarkupContent(15, "\r\n                        © 2014 - ");
            builder.AddContent(16, FullYear);
            builder.AddContent(17, " Inspinia By ");
            builder.AddMarkupContent(18, "<span class=\"fw-semibold\">WebAppLayers</span>");

            // Six closes: the footer paragraph, card-body, card, col-xl-auto, the row and
            // auth-box.
            for (var i = 0; i < 6; i++)
            {
                builder.CloseElement();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Guarded so that the interop calls happen once per instance, after the component has
            // rendered interactively, with loadConfig completing before loadApps.
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
