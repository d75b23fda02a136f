/*
 * Renders the bar-chart page: a breadcrumb titled Bar Echart and twelve empty chart slots. After
 * the first interactive render, it imports its own script module and runs three global setup
 * functions. OnAfterRenderAsync does nothing on later renders. The three calls run strictly in
 * sequence, each awaited before the next.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Echart
{
    [Route("/blazor/templates/charts-echart-bar")]
    [Bar.InteractiveServerRenderMode]
    public class Bar : ComponentBase
    {
        /// <summary>
        /// Keeps the module reference returned by the import as a field for as long as the
        /// component exists.
        /// </summary>
        private IJSObjectReference _module;
        
        /// <summary>
        /// Sequence numbers 0 to 6 are fixed per position and let the renderer match frames between
        /// renders; keep each one constant when editing.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-fluid");
            __builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            __builder.AddComponentParameter(3, "Title", (object)"Bar Echart");
            __builder.AddComponentParameter(4, "SubTitle", (object)"Charts");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Eleven half-width cards and one full-width timeline card. In a twelve-column grid
            // the cards pair up into five full rows. The eleventh card (Mixded Bar Chart) takes
            // six columns alone. The twelve-column Timeline card then wraps to its own row, where
            // a 500px minimum height gives it more room than the 300px slots. The whole block is
            // one markup frame, so the renderer treats it as a single unit rather than diffing
            // inside it.
            __builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Basic Bar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-basic-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Two Bar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"two-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Progress Bar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"progress-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Horizontal Bar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-hori-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Negative Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-negative\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Bar Chart with Series</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-series-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Stacked Bar</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-stacked-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Horizontal Stacked Bar</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-horizontal-stacked-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Bar Race Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-bar-race-chart\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Bar Gradient Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-bar-gradient\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Mixded Bar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-mixed-bar\" style=\"min-height:300px\"></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title mb-0\">Timeline Bar Chart</h4></div>\r\n                <div class=\"card-body\"><div id=\"chart-timeline-bar\" style=\"min-height:500px\"></div></div></div></div></div>");
            __builder.CloseElement();
        }


        /// <summary>
        /// Filled by dependency injection before lifecycle methods run, so it is set by the time
        /// OnAfterRenderAsync uses it.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Interop needs a rendered page and a connected browser, so setup waits until after
            // render; the flag limits it to the first render per instance.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-echart-bar.js");
                // If any awaited call throws, the calls after it are skipped and the exception
                // leaves OnAfterRenderAsync.
                await JsRuntime.InvokeVoidAsync("loadEchartsBar");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Render-mode attribute used on the class above; returning InteractiveServer runs the
        /// component on the server over a live connection, which the after-render interop depends
        /// on.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
