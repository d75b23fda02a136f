/*
 * Renders a maintenance notice page by writing its render tree by hand. Nested layout divs are
 * opened with class attributes, fixed HTML blocks supply the brand and the message, and a footer
 * paragraph holds the current year. Every element opened here is closed by one counted loop at the
 * end, so the open calls and that count must change together. After the first interactive render,
 * the component calls two browser functions in a fixed order.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Error
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/maintenance")]
    [InteractiveServerRenderMode]
    public class Maintenance : ComponentBase
    {
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Evaluated once from local time when the instance is constructed, so it stays fixed for
        /// that instance's lifetime.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Uses two sequence numbers, the element's own and sequence + 1 for its class
            // attribute, so each call advances the next free number by 2; for example, the call at
            // 0 uses 0 and 1, and the next call starts at 2.
            void OpenWithClass(int sequence, string element, string cssClass)
            {
                builder.OpenElement(sequence, element);
                builder.AddAttribute(sequence + 1, "class", cssClass);
            }

            OpenWithClass(0, "div", "auth-box d-flex align-items-center");
            OpenWithClass(2, "div", "container-xxl");
            OpenWithClass(4, "div", "row align-items-center justify-content-center");
            OpenWithClass(6, "div", "col-xl-6");
            OpenWithClass(8, "div", "card mb-0 rounded-4");
            OpenWithClass(10, "div", "card-body");
            builder.AddMarkupContent(12, "<div class=\"auth-brand text-center mb-0\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                            <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                        ");
            builder.AddMarkupContent(13, "<div class=\"p-2 text-center\"><div class=\"w-md-50 mx-auto\"><img src=\"/base/inspinia-blazor/images/svg/maintenance.svg\" alt=\"Maintenance\" class=\"img-fluid\"></div>\r\n\r\n                            <h3 class=\"fw-bold text-uppercase\">Site Under Maintenance</h3>\r\n                            <p class=\"text-muted\">We’re currently performing scheduled maintenance.\r\n                                <br>Please check back soon.\r\n                            </p>\r\n\r\n                            <button class=\"btn btn-primary mt-3 rounded-pill me-1\">Call Now</button>\r\n                            <button class=\"btn btn-info mt-3 rounded-pill\">Email Us</button></div>\r\n\r\n                        ");
            OpenWithClass(14, "p", "text-center text-muted mt-5 mb-0");
            builder.AddMarkupContent(16, "\r\n                            © 2014 - ");
            // AddContent writes the year as encoded text, while the markup blocks around it are
            // inserted raw.
            builder.AddContent(17, FullYear);
            builder.AddContent(18, " Inspinia By ");
            builder.AddMarkupContent(19, "<span class=\"fw-semibold\">WebAppLayers</span>");

            // Closes the seven elements still open, innermost first: the footer paragraph, then
            // the six divs.
            for (var i = 0; i < 7; i++)
            {
                builder.CloseElement();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only once per instance; the second call starts only after the first has
            // completed, and an exception from the first skips the second.
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
