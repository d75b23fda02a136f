/*
 * Serves the heatmap chart demo page at its route as an interactive server component.
 * BuildRenderTree emits a breadcrumb and one fixed grid of four empty chart containers. After the
 * first render, OnAfterRenderAsync loads a script module and then calls three named browser
 * functions in a fixed order. No chart data comes from C#; the markup only supplies placeholder
 * divs that script code can find by id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    /// <summary>
    /// Component for displaying Apex Charts Heatmap - a data visualization library for creating interactive and responsive charts in a web application.
    /// </summary>
    [Route("/blazor/templates/charts-apex-heatmap")]
    [Heatmap.InteractiveServerRenderModeAttribute]
    public class Heatmap : ComponentBase
    {
        /// <summary>
        /// The framework's injector sets this when it creates the component, so it is ready before
        /// any lifecycle method runs, even with a private setter.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }
        private IJSObjectReference _module;

        /// <summary>
        /// Renders the page title and the grid of chart cards.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            // Parameter names are matched by string against PageBreadcrumb's properties at render
            // time, so a misspelled name throws then instead of failing to compile.
            builder.AddComponentParameter(3, "Title", "Heatmap Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // This whole block is one raw HTML frame that Blazor does not diff element by element.
            // The string is constant, so later renders leave it alone. All four col-xl-6 cards
            // share one row and sit two per line on extra-large screens.
            builder.AddMarkupContent(6,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\"> Heatmap - Single Series</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"basic-heatmap\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\"> Multiple Series</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"multiple-series-heatmap\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\"> Heatmap - Color Range</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"color-range-heatmap\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\"> Heatmap - Range without Shades</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"rounded-heatmap\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>");
            builder.CloseElement();
        }

        /// <summary>
        /// Method to initialize the chart on after render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Interop waits for the first real render, because the container divs exist in the
            // browser only then. Later re-renders skip this block, so the setup runs once per
            // component instance.
            if (firstRender)
            {
                // The import is awaited first, so the module has been evaluated before the named
                // functions are called. An exception from any call leaves this method and skips
                // the calls after it.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-heatmap.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexHeatmap");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
