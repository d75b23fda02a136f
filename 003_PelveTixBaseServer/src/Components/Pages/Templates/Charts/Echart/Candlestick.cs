/*
 * Renders a candlestick page of two full-width empty chart slots under a breadcrumb. On the first
 * render after the page is interactive, it imports its script module and calls three global setup
 * functions in a fixed order. The markup is static, so all chart content must come from the script
 * side.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart
{
    [Route("/blazor/templates/charts-echart-candlestick")]
    [Candlestick.InteractiveServerRenderMode]
    public class Candlestick : ComponentBase
    {
        private IJSObjectReference _module;
        
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-fluid");
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            __builder.AddComponentParameter(3, "Title", (object)"Bar Echart");
            __builder.AddComponentParameter(4, "SubTitle", (object)"Charts");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Both cards use col-xl-12, so they stack one per row, each with a 400px minimum
            // height.
            __builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Basic Candlestick Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-basic-candlestick\" style=\"min-height:400px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Mixed Candlestick Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-mixed-candlestick\" style=\"min-height:400px\"></div></div></div></div></div>");
            __builder.CloseElement();
        }


        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The import is awaited before the named calls so its top-level code has already
                // run; the three calls that follow are looked up globally through JsRuntime, not
                // on _module.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-candlestick.js");
                await JsRuntime.InvokeVoidAsync("loadEchartsCandlestick");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Applied to the class as Candlestick.InteractiveServerRenderMode; it supplies the
        /// interactive server mode under which OnAfterRenderAsync runs in a live session.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
