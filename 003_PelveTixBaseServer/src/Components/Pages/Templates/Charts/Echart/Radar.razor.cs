/*
 * Renders the ECharts radar demo page with four chart containers. After the first render it
 * imports the radar script and calls loadEchartsRadar, loadConfig and loadApps in order. C# builds
 * only static markup. The script's global functions provide all drawing, with the divs identified
 * by id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart;

[Route("/blazor/templates/charts-echart-radar")]
[Radar.RenderModeInteractiveServer]
public class Radar : ComponentBase
{
    /// <summary>
    /// Holds the imported module. It is set once, on the first render.
    /// </summary>
    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Fixed sequence numbers let the renderer match frames between renders, and each must be
        // unique here.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Radar Echart");
        builder.AddComponentParameter(4, "SubTitle", "Charts");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Two half-width cards share the first row, and the last two are full width (col-xl-12).
        // All four containers are at least 300px high, with ids chart-basic-radar, chart-radar1,
        // chart-radar2 and chart-radar3.
        builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Basic Radar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-basic-radar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Proportion of Browsers</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-radar1\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Customized Radar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-radar2\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Multiple Radar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-radar3\" style=\"min-height:300px\"></div></div></div></div></div>");
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The firstRender guard makes setup run once per instance.
        if (firstRender)
        {
            // The import is awaited first. The loaders are then called as globals through
            // JsRuntime, not through _module.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-radar.js");

            // Load Echart Radar Js
            await JsRuntime.InvokeVoidAsync("loadEchartsRadar");

            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Supplies the InteractiveServer render mode applied to the class.
    /// </summary>
    private sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
