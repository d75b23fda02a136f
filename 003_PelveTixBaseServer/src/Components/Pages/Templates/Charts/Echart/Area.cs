/*
 * Renders a fixed page of five empty chart slots under a breadcrumb. On the first render in the
 * browser, it imports a script module and then calls three global functions, one after another.
 * BuildRenderTree emits only static markup, so everything that appears inside the slots depends on
 * the script side. The firstRender guard runs this setup once per component instance, and later
 * re-renders leave it alone.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart
{
    [Route("/blazor/templates/charts-echart-area")]
    [Area.InteractiveServerRenderMode]
    public class Area : ComponentBase
    {
        /// <summary>
        /// Set once by the import below and kept for the component's lifetime; the later calls go
        /// through JsRuntime instead.
        /// </summary>
        private IJSObjectReference _module;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-fluid");
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            __builder.AddComponentParameter(3, "Title", (object)"Area Echart");
            __builder.AddComponentParameter(4, "SubTitle", (object)"Charts");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Five half-width cards: at xl widths four fill two rows and Step Area sits alone in a
            // third. Each empty div keeps a 300px minimum height so the slot has size before
            // anything is drawn in it.
            __builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Area Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-line\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Stacked Area Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-line-stacked\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Area with Marker</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-line-marker\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Dynamic Area</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-dynamic-line\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Step Area</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-step-line\" style=\"min-height:300px\"></div></div></div></div></div>");
            __builder.CloseElement();
        }
    


    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Awaiting the import first means the module's top-level code has finished before the
            // named functions are looked up on the global scope.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-area.js");
                await JsRuntime.InvokeVoidAsync("loadEchartsArea");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

        /// <summary>
        /// Nested attribute that gives this component interactive server rendering, which is what
        /// lets OnAfterRenderAsync and JS interop run over a live connection.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
}
}
