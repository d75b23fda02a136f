/*
 * Renders the bar-chart demo page as a hand-built Blazor component: a breadcrumb header and a grid
 * of empty chart cards written as raw HTML by ChartMarkup. After the first render it imports a
 * JavaScript module and then calls three global functions by name, so the cards' id-tagged divs
 * are already in the page when those calls run.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    [Route("/blazor/templates/charts-apex-bar")]
    [InteractiveServerRenderMode]
    public class Bar : ComponentBase
    {
        /// <summary>
        /// Set once, on the first render, to the reference returned by the dynamic import.
        /// </summary>
        private IJSObjectReference? _module;

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 5 are fixed literals, so the renderer can match each node
            // across renders by its source position.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Bar Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();

            // Eleven col-xl-6 cards are concatenated into one Bootstrap row and wrap two per line
            // on wide screens. AddMarkupContent inserts the string as raw HTML, not as text.
            builder.AddMarkupContent(5, ChartMarkup.Row(
                ChartMarkup.Card("Basic Bar Charts", "basic-bar"),
                ChartMarkup.Card("Grouped Bar Chart", "grouped-bar"),
                ChartMarkup.Card("Stacked Bar Chart", "stacked-bar"),
                ChartMarkup.Card("100% Stacked Bar Chart", "full-stacked-bar"),
                ChartMarkup.Card("Grouped Stacked Bars", "grouped-stacked-bar"),
                ChartMarkup.Card("Bar with Negative Values", "negative-bar"),
                ChartMarkup.Card("Reversed Bar Chart", "reversed-bar"),
                ChartMarkup.Card("Bar with Image Fill", "image-fill-bar"),
                ChartMarkup.Card("Custom DataLabels Bar", "datalables-bar"),
                ChartMarkup.Card("Patterned Bar Chart", "pattern-bar"),
                ChartMarkup.Card("Bar with Markers", "bar-markers")));

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The import and the calls run once per component instance, and re-renders skip them.
            // Each await completes before the next call starts, so the module has loaded before
            // loadChartsApexBar is invoked.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-bar.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexBar");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
