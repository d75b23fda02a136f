/*
 * Serves the line chart demo page as an interactive server component. BuildRenderTree writes a
 * breadcrumb and then six constant markup blocks, one per Bootstrap row, holding empty, id-tagged
 * divs. OnAfterRenderAsync, on first render only, imports a script module and then calls a
 * line-chart loader, loadConfig and loadApps in that order. The component keeps no chart state of
 * its own; everything drawn in the divs depends on those script calls finding them by id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    /// <summary>
    /// Component for displaying Apex Charts Line - a data visualization library for creating interactive and responsive charts in a web application.
    /// </summary>
    [Route("/blazor/templates/charts-apex-line")]
    [Line.InteractiveServerRenderModeAttribute]
    public class Line : ComponentBase
    {
        /// <summary>
        /// Injected by the DI container when the component is built; OnAfterRenderAsync uses it for
        /// the module import and for the three named calls.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }
        private IJSObjectReference _module;

        /// <summary>
        /// Renders the page title and the grid of chart cards.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are constants that increase through the method. Blazor's differ
            // matches frames across renders by them, so a reused or computed number would break
            // that matching.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Line Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();
            // Whitespace between the breadcrumb and the first row gets its own markup frame, so
            // the rendered output keeps the spacing of the template.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Each row is a separate markup frame holding two col-xl-6 cards, which sit side by
            // side on extra-large screens and stack below that size.
            builder.AddMarkupContent(6,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Simple line chart</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-chart\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Line with Data Labels</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-chart-datalabel\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            builder.AddMarkupContent(7,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Zoomable Timeseries</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-chart-zoomable\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Line Chart with Annotations</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-chart-annotations\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            // The syncing card holds two containers. The upper one has no apex-charts class and
            // sits outside the dir="ltr" wrapper, so any styling keyed to that class does not
            // reach it.
            builder.AddMarkupContent(8,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Syncing charts</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div id=\"line-chart-syncing2\"></div>\r\n" +
                "                    <div dir=\"ltr\"><div id=\"line-chart-syncing\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Gradient Line Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-chart-gradient\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            builder.AddMarkupContent(9,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Missing / Null values</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-chart-missing\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Dashed Line Chart</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"line-chart-dashed\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            // Neither card in this row has the dir="ltr" wrapper, so their closing tags are one
            // div shorter. The brush card stacks two containers, chart-line2 above chart-line.
            builder.AddMarkupContent(10,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Stepline Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div id=\"line-chart-stepline\" class=\"apex-charts\"></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\"> Brush Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div id=\"chart-line2\" class=\"apex-charts\"></div>\r\n" +
                "                    <div id=\"chart-line\" class=\"apex-charts\"></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            // The realtime card is alone in the last row, so it takes half the width on
            // extra-large screens. The line breaks inside its h4 collapse to spaces when the HTML
            // is rendered.
            builder.AddMarkupContent(11,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">\r\n" +
                "                        Realtime Chart\r\n" +
                "                    </h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div id=\"line-chart-realtime\" class=\"apex-charts\"></div></div></div></div>" +
                "</div>");
            // Closes the container-fluid div opened at sequence 0, which encloses the breadcrumb
            // and every row.
            builder.CloseElement();
        }

        /// <summary>
        /// Method to initialize the chart on after render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // OnAfterRenderAsync is not called during prerendering. Its first interactive call is
            // the earliest point at which the containers exist in the DOM and JS interop is
            // available.
            if (firstRender)
            {
                // Each awaited call is a round trip over the server circuit. Awaiting them in
                // sequence means the module has loaded before loadChartsApexLine runs, and
                // loadConfig and loadApps follow only if the earlier calls succeed.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-line.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexLine");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The class carries this attribute, so the route renders with interactive server mode.
        /// Events and interop then run on the server and reach the browser over a persistent
        /// connection.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
