/*
 * Provides the mixed chart demo page, combining line, column and area charts, as an interactive
 * server component. It renders a breadcrumb and two constant rows, each with two empty chart
 * containers. After the first render it imports a script module and calls three browser functions
 * in sequence. Nothing in C# supplies chart data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    /// <summary>
    /// Component for displaying Apex Charts Mixed - a data visualization library for creating interactive and responsive charts in a web application.
    /// </summary>
    [Route("/blazor/templates/charts-apex-mixed")]
    [Mixed.InteractiveServerRenderModeAttribute]
    public class Mixed : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }
        private IJSObjectReference _module;

        /// <summary>
        /// Renders the page title and the grid of chart cards.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The outer div opened at sequence 0 stays open until CloseElement at the end, so the
            // breadcrumb and both rows render inside it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Mixed Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Both rows are constant strings, so each markup frame is built once and never changes
            // between renders. The ampersands in the titles go into the page exactly as written.
            builder.AddMarkupContent(6,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Line & Column Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-column-mixed\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Multiple Y-Axis Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"multiple-yaxis-mixed\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            // The second row matches the first: two col-xl-6 cards, each wrapping its chart div in
            // a dir="ltr" container.
            builder.AddMarkupContent(7,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Line & Area Chart</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-area-mixed\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Line, Column & Area Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"all-mixed\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>");
            builder.CloseElement();
        }

        /// <summary>
        /// Method to initialize the chart on after render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limited to the first render so the script setup is not repeated when the component
            // re-renders. It can run only after prerendering, once the container divs are in the
            // browser DOM.
            if (firstRender)
            {
                // The import must finish before the three calls are made. If one call throws, the
                // exception leaves OnAfterRenderAsync and the calls after it are skipped.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-mixed.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexMixed");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Returns InteractiveServer from Mode, which is what the class-level attribute application
        /// reads to choose this page's render mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
