/*
 * Renders the ECharts scatter demo page with four containers. After the first render it imports
 * the scatter script and calls loadEchartsScatter, loadConfig and loadApps in that order. The
 * component keeps no chart data, only the module reference. The markup leaves drawing to the
 * script, with the divs identified by id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart;

[Route("/blazor/templates/charts-echart-scatter")]
[Scatter.RenderModeInteractiveServer]
public class Scatter : ComponentBase
{
    /// <summary>
    /// Set by the first-render import and null before it.
    /// </summary>
    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are literals so the renderer can diff frames, and no two calls may
        // share one.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Scatter Echart");
        builder.AddComponentParameter(4, "SubTitle", "Charts");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Two 300px half-width cards come first. They are followed by full-width cards of 600px
        // for the quartet chart and 450px for the single-axis chart.
        builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Scatter Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-scatter-basic\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Bubble Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-bubble-chart\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Quartet Scatter Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-quartet-scatter\" style=\"min-height:600px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Single Axis Scatter chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-single-axis-scatter\" style=\"min-height:450px\"></div></div></div></div></div>");
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once per instance, and re-renders do not repeat the import.
        if (firstRender)
        {
            // Awaited so the script has evaluated before its global functions are called.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-scatter.js");

            // Load Echart Scatter Js
            await JsRuntime.InvokeVoidAsync("loadEchartsScatter");

            // Runs after the chart loader, in the same order used on the other chart pages.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Nested attribute that sets InteractiveServer mode for this page.
    /// </summary>
    private sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
