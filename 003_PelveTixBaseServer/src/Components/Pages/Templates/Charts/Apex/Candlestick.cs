/*
 * Builds the candlestick demo page: a breadcrumb and two rows of cards, one of which holds two
 * chart slots. After the first render it imports the candlestick script and calls three global
 * functions, each awaited in turn.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    [Route("/blazor/templates/charts-apex-candlestick")]
    [InteractiveServerRenderMode]
    public class Candlestick : ComponentBase
    {
        private IJSObjectReference? _module;

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Candlestick Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();

            // The combo card passes two ids, so Card emits two apex-charts divs, combo-candlestick
            // and then combo-bar-candlestick, one under the other inside a single card body.
            builder.AddMarkupContent(5, ChartMarkup.Row(
                ChartMarkup.Card("Simple Candlestick Charts", "simple-candlestick"),
                ChartMarkup.Card("Combo Candlestick Charts", "combo-candlestick", "combo-bar-candlestick")));

            // A separate row for the two remaining cards keeps them together on their own line.
            builder.AddMarkupContent(6, ChartMarkup.Row(
                ChartMarkup.Card("Category X-Axis", "x-axis-candlestick"),
                ChartMarkup.Card("Candlestick with Line", "candlestick-with-line")));

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This runs only on the first render, after every chart div above is present in the
            // DOM.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-candlestick.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexCandlestick");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
