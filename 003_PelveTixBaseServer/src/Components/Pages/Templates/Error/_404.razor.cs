/*
 * Renders a "Page Not Found" page with fixed content: four nested layout divs, fixed HTML for the
 * brand, a 404 image, heading, text and home button, and a footer with the current year. Elements
 * are opened by a helper that uses two sequence numbers each and closed by a counted loop. Two
 * browser functions run in order after the first render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Error
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/error-404")]
    [InteractiveServerRenderMode]
    public class _404 : ComponentBase
    {
        /// <summary>
        /// Supplied by dependency injection before the lifecycle methods run.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Built from local time once per instance.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The class attribute takes sequence + 1, which is why the opens go 0, 2, 4, 6 and the
            // markup after them starts at 8.
            void OpenWithClass(int sequence, string element, string cssClass)
            {
                builder.OpenElement(sequence, element);
                builder.AddAttribute(sequence + 1, "class", cssClass);
            }

            OpenWithClass(0, "div", "auth-box overflow-hidden align-items-center d-flex");
            OpenWithClass(2, "div", "container");
            OpenWithClass(4, "div", "row justify-content-center");
            OpenWithClass(6, "div", "col-xxl-4 col-md-6 col-sm-8");
            // Both logo anchors are always emitted; which one shows depends on the logo-dark and
            // logo-light classes.
            builder.AddMarkupContent(8, "<div class=\"auth-brand text-center mb-3\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                ");
            builder.AddMarkupContent(9, "<div class=\"p-2 text-center\"><img src=\"/base/inspinia-blazor/images/svg/404.svg\" alt=\"404\" class=\"img-fluid\">\r\n                    <h3 class=\"fw-bold text-uppercase\">Page Not Found</h3>\r\n                    <p class=\"text-muted\">The page you’re looking for doesn’t exist or has been moved.</p>\r\n\r\n                    <button class=\"btn btn-primary mt-3 rounded-pill\" onclick=\"window.location.href='/'\">Go\r\n                        Home</button></div>\r\n\r\n                ");
            OpenWithClass(10, "p", "text-center text-muted mt-5 mb-0");
            builder.AddMarkupContent(12, "\r\n                    © 2014 - ");
            builder.AddContent(13, FullYear);
            builder.AddContent(14, " Inspinia By ");
            builder.AddMarkupContent(15, "<span class=\"fw-semibold\">WebAppLayers</span>");

            // Five closes for the footer paragraph and the four divs.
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
