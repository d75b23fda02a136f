/*
 * Builds the column-chart demo page: a breadcrumb, twelve standard chart cards and one full-width
 * card with a model selector and two chart slots, all in a single raw-HTML row. After the first
 * render it loads the column script module and runs three global JavaScript functions in sequence.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    [Route("/blazor/templates/charts-apex-column")]
    [InteractiveServerRenderMode]
    public class Column : ComponentBase
    {
        /// <summary>
        /// This markup differs from ChartMarkup.Card output in three ways: a col-12 wrapper, a
        /// select with id model and options iphone5, iphone6 and iphone7 in the header, and two
        /// side-by-side divs, chart-year and chart-quarter, without the apex-charts class. Because
        /// it is a const, its pieces are joined at compile time.
        /// </summary>
        private const string DynamicLoadedChartMarkup =
            "<div class=\"col-12\"><div class=\"card\">"
            + "<div class=\"card-header justify-content-between border-dashed\">"
            + "<h4 class=\"card-title\">Dynamic Loaded Chart</h4>"
            + "<div class=\"flex-shrink-0\"><select id=\"model\" class=\"form-select form-select-sm\">"
            + "<option value=\"iphone5\">iPhone 5</option>"
            + "<option value=\"iphone6\">iPhone 6</option>"
            + "<option value=\"iphone7\">iPhone 7</option>"
            + "</select></div></div>"
            + "<div class=\"card-body pt-0\"><h4 class=\"header-title\"></h4>"
            + "<div dir=\"ltr\"><div class=\"row\">"
            + "<div class=\"col-sm-6\"><div id=\"chart-year\"></div></div>"
            + "<div class=\"col-sm-6\"><div id=\"chart-quarter\"></div></div>"
            + "</div></div></div>"
            + "</div></div>";

        /// <summary>
        /// Set once, on the first render, from the dynamic import of the column script.
        /// </summary>
        private IJSObjectReference? _module;

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Column Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();

            // Row only concatenates strings, so the constant can follow the Card outputs as a
            // thirteenth column. The twelve col-xl-6 cards fill six lines on wide screens, and the
            // col-12 card takes a full line below them.
            builder.AddMarkupContent(5, ChartMarkup.Row(
                ChartMarkup.Card("Basic Column Charts", "basic-column"),
                ChartMarkup.Card("Column Chart with Datalabels", "datalabels-column"),
                ChartMarkup.Card("Stacked Column Charts", "stacked-column"),
                ChartMarkup.Card("100% Stacked Column Chart", "full-stacked-column"),
                ChartMarkup.Card("Grouped Stacked Columns Chart", "grouped-stacked-column"),
                ChartMarkup.Card("Dumbbell Chart", "dumbbell-chart"),
                ChartMarkup.Card("Column with Markers", "column-with-markers"),
                ChartMarkup.Card("Column with Group Label", "column-with-group-label"),
                ChartMarkup.Card("Column Chart with rotated labels & Annotations", "rotate-labels-column"),
                ChartMarkup.Card("Column Chart with negative values", "negative-value-column"),
                ChartMarkup.Card("Distributed Column Charts", "distributed-column"),
                ChartMarkup.Card("Range Column Charts", "range-column"),
                DynamicLoadedChartMarkup));

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This runs once per instance, after the DOM holds every id above, including model,
            // chart-year and chart-quarter.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-column.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexColumn");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
