/*
 * Renders a page of six empty gauge chart slots beneath a breadcrumb and hands all drawing to
 * script. After the first render it imports a gauge script module, then awaits loadEchartsGauge,
 * loadConfig and loadApps in that order. Only the first render triggers this; later re-renders of
 * the same instance skip it.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart
{
    [Route("/blazor/templates/charts-echart-gauge")]
    [Gauge.InteractiveServerRenderMode]
    public class Gauge : ComponentBase
    {
        /// <summary>
        /// Assigned from the import on first render and otherwise untouched.
        /// </summary>
        private IJSObjectReference _module;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-fluid");
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            __builder.AddComponentParameter(3, "Title", (object)"Gauge Echart");
            __builder.AddComponentParameter(4, "SubTitle", (object)"Charts");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Six half-width cards fill exactly three rows of two at xl widths, so no card sits
            // alone; each slot keeps a 300px minimum height while empty.
            __builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Basic Gauge Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-basic-gauge\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Speed Stage Gauge Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-speed-stage-gauge\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Ring Gauge Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-ring-gauge\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Temperature Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-temperature-gauge\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Multi Ring Gauge Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-multiring-gauge\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Multi Gauge Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-multi-gauge\" style=\"min-height:300px\"></div></div></div></div></div>");
            __builder.CloseElement();
        }


        /// <summary>
        /// Resolved from dependency injection; the private setter is enough because the framework
        /// sets injected properties itself.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Setup is gated on firstRender because interop calls need the rendered DOM and a live
            // browser connection, which exist only after render.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-gauge.js");
                // Awaiting each call in turn keeps the order fixed: the gauge loader runs before
                // loadConfig, which runs before loadApps.
                await JsRuntime.InvokeVoidAsync("loadEchartsGauge");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies InteractiveServer as the render mode, which keeps a live connection so
        /// OnAfterRenderAsync and interop can run.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
