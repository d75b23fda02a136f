/*
 * Builds the funnel demo page from a breadcrumb and one row holding two chart cards. On the first
 * render it imports the funnel script module and then calls three global JavaScript functions by
 * name.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    [Route("/blazor/templates/charts-apex-funnel")]
    [InteractiveServerRenderMode]
    public class Funnel : ComponentBase
    {
        private IJSObjectReference? _module;

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Funnel Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();

            // Two col-xl-6 cards together fill exactly one line on wide screens.
            builder.AddMarkupContent(5, ChartMarkup.Row(
                ChartMarkup.Card("Basic Funnel", "basic-funnel"),
                ChartMarkup.Card("Pyramid Funnel", "pyramid-funnel")));

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This runs only on the first render. The four awaited calls execute strictly in
            // sequence: the import first, then the three named functions.
            if (firstRender)
            {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-funnel.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexFunnle");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
