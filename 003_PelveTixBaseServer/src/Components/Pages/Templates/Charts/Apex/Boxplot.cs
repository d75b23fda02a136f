/*
 * Builds the boxplot demo page: a breadcrumb and two rows of chart cards emitted as raw HTML. On
 * the first render it imports the boxplot script module and then runs three named JavaScript
 * functions in order.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    [Route("/blazor/templates/charts-apex-boxplot")]
    [InteractiveServerRenderMode]
    public class Boxplot : ComponentBase
    {
        private IJSObjectReference? _module;

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Boxplot Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();

            // The title keeps its trailing space, because ChartMarkup.Card places it in the h4
            // exactly as given.
            builder.AddMarkupContent(5, ChartMarkup.Row(
                ChartMarkup.Card("Basic Boxplot", "basic-boxplot"),
                ChartMarkup.Card("Scatter Boxplot ", "scatter-boxplot")));

            // A second AddMarkupContent, with its own sequence number, starts a new row. The
            // horizontal boxplot card therefore sits alone on its line instead of wrapping after
            // the first two.
            builder.AddMarkupContent(6, ChartMarkup.Row(
                ChartMarkup.Card("Horizontal BoxPlot", "horizontal-boxplot")));

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This runs after the first render, when the basic-boxplot, scatter-boxplot and
            // horizontal-boxplot divs already exist in the DOM.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-boxplot.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexBoxplot");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
