/*
 * Renders the ECharts line demo page: a breadcrumb and six empty chart containers, each at least
 * 300px high. After the first render it imports the page script and calls loadEchartsLine,
 * loadConfig and loadApps in that order. The C# side holds no chart data. The script's global
 * functions draw into the containers, which are identified only by id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart;

/// <summary>
/// Routable page at this path, rendered interactively on the server through the nested attribute.
/// </summary>
[Route("/blazor/templates/charts-echart-line")]
[Line.RenderModeInteractiveServer]
public class Line : ComponentBase
{
    /// <summary>
    /// Set once by the import on first render and null before it.
    /// </summary>
    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals the renderer uses for diffing, and they must stay
        // unique within this method.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Line Echart");
        builder.AddComponentParameter(4, "SubTitle", "Charts");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Inserted as raw HTML. The inline min-height styles size each container before any chart
        // is drawn. Ids such as chart-line and chart-step-line are the only hooks the markup
        // offers the script.
        builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Line Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-line\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Line Stacked Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-line-stacked\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Line Marker</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-line-marker\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Dynamic Line</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-dynamic-line\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Step Line</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-step-line\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Line Y Category</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-line-y-category\" style=\"min-height:300px\"></div></div></div></div></div>");
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Only the first render runs the import and loaders, so re-renders leave the drawn charts
        // alone.
        if (firstRender)
        {
            // The import is awaited before the loader call so the script has run first. The later
            // calls use JsRuntime and resolve their names on window.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-line.js");

            // Load Echart Line Js
            await JsRuntime.InvokeVoidAsync("loadEchartsLine");

            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
            
        }
    }

    /// <summary>
    /// Lets the class carry a render-mode attribute. Mode returns InteractiveServer.
    /// </summary>
    private sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
