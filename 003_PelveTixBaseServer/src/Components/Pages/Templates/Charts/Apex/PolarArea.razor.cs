/*
 * Serves the polar area chart demo page as an interactive server component. It renders a
 * breadcrumb and a single row with two empty chart containers. After the first render it imports a
 * script module and calls three browser functions in a fixed order. The page holds no chart data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    /// <summary>
    /// Component for displaying Apex Charts Polar Area - a data visualization library for creating interactive and responsive charts in a web application.
    /// </summary>
    [Route("/blazor/templates/charts-apex-polar-area")]
    [PolarArea.InteractiveServerRenderModeAttribute]
    public class PolarArea : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }
        private IJSObjectReference _module;

        /// <summary>
        /// Renders the page title and the grid of chart cards.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers run from 0 to 6 in a fixed order, so the differ can match frames
            // between renders.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Polar Area Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The only row holds two col-xl-6 cards, which fill the full width together on
            // extra-large screens. Each chart div sits inside a dir="ltr" wrapper.
            builder.AddMarkupContent(6,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Basic Polar Area Chart</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"basic-polar-area\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Monochrome Polar Area</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"monochrome-polar-area\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>");
            builder.CloseElement();
        }

        /// <summary>
        /// Method to initialize the chart on after render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Restricted to the first render so the containers exist in the DOM and the script
            // sequence runs once per component instance.
            if (firstRender)
            {
                // The import completes before loadChartsApexPolarArea, loadConfig and loadApps are
                // called in turn, and an exception from any step skips the steps after it.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-polar-area.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexPolarArea");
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
