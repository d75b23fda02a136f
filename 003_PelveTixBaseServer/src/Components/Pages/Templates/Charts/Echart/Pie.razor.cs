/*
 * Renders the ECharts pie demo page: a breadcrumb and seven containers, each 300px high, in
 * half-width columns. After the first render it imports the pie script and calls loadEchartsPie,
 * loadConfig and loadApps in order. The component itself holds only the imported module reference.
 * The markup offers the script nothing but element ids to find each target.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart;

/// <summary>
/// Route for the page. The nested attribute below makes it interactive on the server.
/// </summary>
[Route("/blazor/templates/charts-echart-pie")]
[Pie.RenderModeInteractiveServer]
public class Pie : ComponentBase
{
    /// <summary>
    /// Null until the first-render import completes.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Injected by the framework. The default! initializer only satisfies nullable analysis.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The literal sequence numbers identify each frame for diffing and must not repeat.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Pie Echart");
        builder.AddComponentParameter(4, "SubTitle", "Charts");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Seven col-xl-6 cards wrap two per row on extra-large screens, which leaves the seventh
        // alone in the last row. Each id, from echart-pie-basic to echart-pie-edge-align-chart,
        // must stay unique on the page so a lookup by id finds the right div.
        builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Basic Pie Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-pie-basic\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Doughnut Pie Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-doughnut-pie-basic\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Doughnut Rounded Pie Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-doughnut-rounded-pie-basic\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Multiple Pie Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-pie-multiple-chart\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Pie Label Align Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-pie-label-align-chart\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Nightingale Map</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-pie-nightingale-chart\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Pie Edge Align Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"echart-pie-edge-align-chart\" style=\"min-height:300px\"></div></div></div></div></div>");
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Later renders skip this block, so setup happens once per instance.
        if (firstRender)
        {
            // Awaiting the import before calling the loaders ensures the script has finished
            // evaluating.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-pie.js");

            // Load Echart Pie Js
            await JsRuntime.InvokeVoidAsync("loadEchartsPie");

            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Nested attribute that gives the page the InteractiveServer render mode.
    /// </summary>
    private sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
