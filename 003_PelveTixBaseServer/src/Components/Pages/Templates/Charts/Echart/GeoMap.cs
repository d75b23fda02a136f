/*
 * Renders a map page of four empty chart slots under a breadcrumb. On the first render, it imports
 * the geo-map script module and calls three global functions in turn. The markup is split across
 * two static markup frames, one per row of two cards.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart
{
    [Route("/blazor/templates/charts-echart-geo-map")]
    [GeoMap.InteractiveServerRenderMode]
    public class GeoMap : ComponentBase
    {
        private IJSObjectReference _module;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-fluid");
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            __builder.AddComponentParameter(3, "Title", (object)"GEO Echart");
            __builder.AddComponentParameter(4, "SubTitle", (object)"Charts");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // First row: two half-width cards with 400px minimum height; the trailing whitespace
            // belongs to this frame and separates it from the second row.
            __builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">USA Map</h4></div>\r\n                <div class=\"card-body\"><div id=\"usa-map\" style=\"min-height:400px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Morphing between Map and Bar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"map-bar-morphing\" style=\"min-height:400px\"></div></div></div></div></div>\r\n\r\n\r\n    ");
            // Second row as its own markup frame with sequence number 7; any frame added after it
            // needs its own distinct, higher sequence number.
            __builder.AddMarkupContent(7, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Pie Chart on Geo Map </h4></div>\r\n                <div class=\"card-body\"><div id=\"pie-chart-on-map\" style=\"min-height:400px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">GEO SVG Scatter</h4></div>\r\n                <div class=\"card-body\"><div id=\"geo-svg-scatter-map\" style=\"min-height:400px\"></div></div></div></div></div>");
            __builder.CloseElement();
        }

    

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Awaiting the import ensures the module has loaded and run before the global
            // functions are called; loadEchartsGeomap uses a lower-case m, and JavaScript names
            // must match exactly.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-geo-map.js");
                await JsRuntime.InvokeVoidAsync("loadEchartsGeomap");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

        /// <summary>
        /// Nested attribute applied as GeoMap.InteractiveServerRenderMode to select interactive
        /// server rendering for this route.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
}
}
