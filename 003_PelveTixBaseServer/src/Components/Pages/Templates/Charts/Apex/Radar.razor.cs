/*
 * Provides the radar chart demo page as an interactive server component. BuildRenderTree renders a
 * breadcrumb, a row with two radar cards, and a second row with a multi-series card and an Update
 * button. On first render, OnAfterRenderAsync imports a script module and calls a radar loader,
 * loadConfig and loadApps in order. The button is plain markup with no C# handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    /// <summary>
    /// Component for displaying Apex Charts Radar - a data visualization library for creating interactive and responsive charts in a web application.
    /// </summary>
    [Route("/blazor/templates/charts-apex-radar")]
    [Radar.InteractiveServerRenderModeAttribute]
    public class Radar : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }
        private IJSObjectReference _module;

        /// <summary>
        /// Renders the page title and the grid of chart cards.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Opens the container-fluid wrapper that CloseElement ends after both rows.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Radar Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The first row's two cards are one constant markup frame. A single newline separates
            // the header from the body, which has no visible effect.
            builder.AddMarkupContent(6,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Basic Radar Chart</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"basic-radar\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Radar with Polygon-fill</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"radar-polygon\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            // The Update button lives inside the multi-series card body, below the chart div. It
            // is raw HTML, so it raises no Blazor event and any behavior for it must be attached
            // from script.
            builder.AddMarkupContent(7,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Radar – Multiple Series</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"radar-multiple-series\" class=\"apex-charts\"></div>\r\n" +
                "                        <div class=\"text-center mt-2\"><button id=\"update\" class=\"btn btn-sm btn-primary\">Update</button></div></div></div></div></div>" +
                "</div>");
            builder.CloseElement();
        }

        /// <summary>
        /// Method to initialize the chart on after render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Interop is deferred until after the first interactive render, because during
            // prerendering there is no browser and the chart divs are not yet in the DOM.
            if (firstRender)
            {
                // Awaited first so the module has loaded before the named functions run. Each call
                // is a round trip to the browser, and a throwing call stops the ones after it.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-radar.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexRadar");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Mode returns InteractiveServer, and the class-level attribute makes this page render
        /// interactively on the server.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
