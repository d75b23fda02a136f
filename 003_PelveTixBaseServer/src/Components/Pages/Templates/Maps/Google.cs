/*
 * Serves a page, routed at /blazor/templates/maps-google, that shows a breadcrumb and three
 * embedded Google Maps iframes in interactive server mode. The iframe markup is built once into a
 * static string and emitted as raw markup on each render. After the first render, two page-level
 * JavaScript functions are called in order.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Maps
{
    [Route("/blazor/templates/maps-google")]
    [Google.InteractiveServerRenderModeAttribute]
    public class Google : ComponentBase
    {
        /// <summary>
        /// Appended after "key=" in each of the three embed URLs below.
        /// </summary>
        private const string MapsApiKey = "YOUR_GOOGLE_MAPS_API_KEY";

        private const string FrameStyle = "width: 100%; height: 360px; overflow:hidden; border:0;";

        /// <summary>
        /// Built once, when the type is initialised, from three ExampleRow results with dashed
        /// dividers between them. The dark example appends a CSS filter to FrameStyle, which works
        /// because FrameStyle ends with a semicolon.
        /// </summary>
        private static readonly string ExamplesMarkup =
            "<div class=\"container\"><div class=\"row\"><div class=\"col-12\"><div class=\"card\">" +
            "<div class=\"card-header\"><div class=\"flex-grow-1\"><h4 class=\"card-title\">Examples</h4></div></div>\r\n\r\n" +
            "                <div class=\"card-body\">" +
            ExampleRow("Basic Google Map",
                "Displays a basic embedded Google Map.",
                "https://www.google.com/maps/embed/v1/place?q=Eiffel+Tower&key=" + MapsApiKey,
                FrameStyle) +
            "\r\n\r\n                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n                    " +
            ExampleRow("Street View Google Map",
                "Displays a satellite-styled view of the map.",
                "https://www.google.com/maps/embed/v1/place?q=Statue+of+Liberty&key=" + MapsApiKey + "&zoom=18&maptype=satellite",
                FrameStyle) +
            "\r\n\r\n                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n                    " +
            ExampleRow("Dark Google Map",
                "A dark-mode styled map using CSS filters.",
                "https://www.google.com/maps/embed/v1/place?q=Sydney+Opera+House&key=" + MapsApiKey,
                FrameStyle + "filter: invert(100%) hue-rotate(180deg);") +
            "</div></div></div></div></div>";

        [Inject] private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Inserts each argument verbatim, without HTML encoding. On large screens the title and
        /// description take four grid columns and the iframe takes eight.
        /// </summary>
        private static string ExampleRow(string title, string description, string source, string style)
        {
            return "<div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">" + title + "</h5>\r\n" +
                   "                            <p class=\"text-muted mb-0\">" + description + "</p></div>\r\n" +
                   "                        <div class=\"col-lg-8\"><iframe src=\"" + source + "\" style=\"" + style + "\"></iframe></div></div>";
        }

        /// <summary>
        /// Sequence numbers 0 to 6 are fixed literals that Blazor uses to diff renders, so keep
        /// them constant and increasing. The examples markup is added as raw HTML, outside the
        /// container-fluid div.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Google");
            builder.AddComponentParameter(4, "SubTitle", "Maps");
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(5, " \r\n\r\n");
            builder.AddMarkupContent(6, ExamplesMarkup);
        }

        /// <summary>
        /// Each call is awaited, so loadApps starts only after loadConfig's promise settles. Both
        /// functions must exist on the window, or the call throws.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This ensures it runs ONLY once after the first full render
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");

                await JsRuntime.InvokeVoidAsync("loadApps");

            }
        }

        /// <summary>
        /// Applied to the page through the attribute on the class, which gives the component the
        /// InteractiveServer render mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
