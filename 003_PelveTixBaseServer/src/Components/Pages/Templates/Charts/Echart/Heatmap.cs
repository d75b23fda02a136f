/*
 * Renders a heatmap page with three empty chart slots under a breadcrumb. After the first
 * interactive render, it imports its script module and awaits three global setup calls in order.
 * The C# side holds no chart data, so content for each slot has to come from the script.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart
{
    [Route("/blazor/templates/charts-echart-heatmap")]
    [Heatmap.InteractiveServerRenderMode]
    public class Heatmap : ComponentBase
    {
        private IJSObjectReference _module;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-fluid");
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            __builder.AddComponentParameter(3, "Title", (object)"Heatmap Echart");
            __builder.AddComponentParameter(4, "SubTitle", (object)"Charts");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Three half-width cards: at xl widths the first two share a row and the 20K card sits
            // alone on the second, each keeping a 300px minimum height.
            __builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Basic Heatmap Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-heatmap\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Heatmap Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-heatmap3\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Heatmap - 20K Data Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-heatmap4\" style=\"min-height:300px\"></div></div></div></div></div>");
            __builder.CloseElement();
        }

    

    /// <summary>
    /// Injected by the framework before any lifecycle method, so OnAfterRenderAsync can use it
    /// without a null check.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Only the first render runs setup; a re-render of the same instance, for example after a
        // state change, does not import or call again.
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-heatmap.js");
                await JsRuntime.InvokeVoidAsync("loadEchartsHeatmap");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // loadApps is called last, after loadConfig has completed, since each call is
                // awaited before the next starts.
                await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
}
}
