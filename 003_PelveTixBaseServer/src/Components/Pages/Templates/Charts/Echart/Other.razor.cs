/*
 * Renders the ECharts demo page with three chart containers: pictorial bar, sunburst and nested
 * pie. After the first render it imports the page script and calls loadEchartsOther, loadConfig
 * and loadApps in order. All chart content comes from the script. C# only keeps the module
 * reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart;

[Route("/blazor/templates/charts-echart-other")]
[Other.RenderModeInteractiveServer]
public class Other : ComponentBase
{
    /// <summary>
    /// Module reference from the import, set on the first render only.
    /// </summary>
    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Other Echart");
        builder.AddComponentParameter(4, "SubTitle", "Charts");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Raw HTML block. The containers have minimum heights of 400px, 399px and 600px. The
        // full-width col-xl-12 card puts the nested pie on its own row below the two half-width
        // cards.
        builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header border-0\"><h4 class=\"card-title mb-0\">Pictorialbar Dotted Chart</h4></div>\r\n                <div class=\"card-body p-2 pt-0\"><div id=\"echart-pictorialbar-dotted\" class=\"rounded-3 overflow-hidden\" style=\"min-height:400px\"></div></div></div></div>\r\n        \r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Basic Sunburst Chart</h4></div>\r\n                <div class=\"card-body p-2 pt-0\"><div id=\"echar-basic-sunburst\" style=\"min-height:399px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Nested Pie Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-pie-nest\" style=\"min-height:600px\"></div></div></div></div></div>");
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // First render only, so the loaders run once per page instance.
        if (firstRender)
        {
            // The import is awaited before the global functions are invoked through JsRuntime.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-other.js");

            // Load Echart Other Js
            await JsRuntime.InvokeVoidAsync("loadEchartsOther");

            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Marks the page for InteractiveServer rendering, which the JS interop in OnAfterRenderAsync
    /// relies on.
    /// </summary>
    private sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
