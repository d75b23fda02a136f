/*
 * Builds the bubble-chart demo page from a breadcrumb and one row of three chart cards. On the
 * first render it imports the bubble script module and then invokes three global JavaScript
 * functions.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    [Route("/blazor/templates/charts-apex-bubble")]
    [InteractiveServerRenderMode]
    public class Bubble : ComponentBase
    {
        private IJSObjectReference? _module;

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Bubble Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();

            // All three cards share one row. With col-xl-6, the third card wraps to a second line
            // on wide screens.
            builder.AddMarkupContent(5, ChartMarkup.Row(
                ChartMarkup.Card("Simple Bubble Charts", "simple-bubble"),
                ChartMarkup.Card("3D Bubble Charts", "threed-bubble"),
                ChartMarkup.Card("Bubble Charts", "three-bubble")));

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // IJSRuntime resolves loadChartApexBubble, loadConfig and loadApps on the global
            // window object, not through _module. Awaiting the import first means anything the
            // module sets up at load time is in place before they run.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-bubble.js");
                await JsRuntime.InvokeVoidAsync("loadChartApexBubble");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
