/*
 * Renders a "Bad Request" page with fixed content: four nested layout divs, fixed HTML for the
 * brand, the 400 heading and a home button, and a footer paragraph with the current year. The tree
 * is built by hand with paired sequence numbers and closed by a counted loop. Two browser
 * functions are then invoked once, after the first render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Error
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/error-400")]
    [InteractiveServerRenderMode]
    public class _400 : ComponentBase
    {
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Private here; it is set at construction from local time and not refreshed afterwards.
        /// </summary>
        private string FullYear = DateTime.Now.Year.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each call uses sequence and sequence + 1, so callers step by 2, which keeps the
            // numbers unique and increasing as the render-tree diffing needs.
            void OpenWithClass(int sequence, string element, string cssClass)
            {
                builder.OpenElement(sequence, element);
                builder.AddAttribute(sequence + 1, "class", cssClass);
            }

            OpenWithClass(0, "div", "auth-box overflow-hidden align-items-center d-flex");
            OpenWithClass(2, "div", "container");
            OpenWithClass(4, "div", "row justify-content-center");
            OpenWithClass(6, "div", "col-xxl-4 col-md-6 col-sm-8");
            builder.AddMarkupContent(8, "<div class=\"auth-brand text-center mb-3\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                ");
            // The button navigates through an inline onclick in raw markup, so it acts in the
            // browser without a component event handler.
            builder.AddMarkupContent(9, "<div class=\"p-2 text-center\"><div class=\"error-glitch\" data-text=\"400\">400</div>\r\n                    <h3 class=\"fw-bold text-uppercase\">Bad Request</h3>\r\n                    <p class=\"text-muted\">Something's not right in the request you made.</p>\r\n\r\n                    <button class=\"btn btn-primary mt-3 rounded-pill\" onclick=\"window.location.href='/'\">Go\r\n                        Home\r\n                    </button></div>\r\n\r\n                ");
            OpenWithClass(10, "p", "text-center text-muted mt-5 mb-0");
            builder.AddMarkupContent(12, "\r\n                    © 2014 - ");
            builder.AddContent(13, FullYear);
            builder.AddContent(14, " Inspinia By ");
            builder.AddMarkupContent(15, "<span class=\"fw-semibold\">WebAppLayers</span>");

            // Five closes match the four divs and the footer paragraph opened above.
            for (var i = 0; i < 5; i++)
            {
                builder.CloseElement();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
