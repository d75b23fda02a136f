/*
 * Provides the pie and donut chart demo page as an interactive server component. BuildRenderTree
 * emits a breadcrumb, three rows of two empty chart cards, and a last row with one donut card and
 * four plain HTML buttons. On first render, OnAfterRenderAsync imports a script module and calls a
 * pie-chart loader, loadConfig and loadApps in that order. The buttons have no Blazor handlers, so
 * any click behavior has to come from that script code.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    /// <summary>
    /// Component for displaying Apex Charts Pie - a data visualization library for creating interactive and responsive charts in a web application.
    /// </summary>
    [Route("/blazor/templates/charts-apex-pie")]
    [Pie.InteractiveServerRenderModeAttribute]
    public class Pie : ComponentBase
    {
        /// <summary>
        /// Set by dependency injection at construction, so it is ready before OnAfterRenderAsync
        /// uses it.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }
        private IJSObjectReference _module;

        /// <summary>
        /// Renders the page title and the grid of chart cards.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // PageBreadcrumb is added as a child component with Title and SubTitle passed by name.
            // Those names must match its parameter properties or rendering throws.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Pie Apexchart");
            builder.AddComponentParameter(4, "SubTitle", "Charts");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The first card title contains a line break and indentation inside the h4. Browsers
            // collapse these to a single space, so the heading renders on one line.
            builder.AddMarkupContent(6,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\"> Simple Pie Chart\r\n" +
                "                    </h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"simple-pie\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\"> Simple Donut Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"simple-donut\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            builder.AddMarkupContent(7,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Monochrome Pie Chart</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"monochrome-pie\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Gradient Donut Chart</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"gradient-donut\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            // The patterned and image-fill cards use only a single newline after their headers,
            // which changes nothing once the HTML is rendered.
            builder.AddMarkupContent(8,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Patterned Donut Chart</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"patterned-donut\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        " +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Pie Chart with Image fill</h4></div>\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"image-pie\" class=\"apex-charts\"></div></div></div></div></div>" +
                "</div>\r\n    \r\n\r\n    ");
            // The four buttons are raw markup with ids only. Clicks on them never reach C#, and
            // there is no onclick binding a re-render could remove. Like the other cards, the
            // donut card takes half the width on extra-large screens.
            builder.AddMarkupContent(9,
                "<div class=\"row\">" +
                "<div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Donut Update</h4></div>\r\n\r\n" +
                "                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"update-donut\" class=\"apex-charts\"></div></div>\r\n\r\n" +
                "                    <div class=\"text-center mt-2\"><button class=\"btn btn-sm btn-primary\" id=\"randomize\">RANDOMIZE</button>\r\n" +
                "                        <button class=\"btn btn-sm btn-primary\" id=\"add\">ADD</button>\r\n" +
                "                        <button class=\"btn btn-sm btn-primary\" id=\"remove\">REMOVE</button>\r\n" +
                "                        <button class=\"btn btn-sm btn-primary\" id=\"reset\">RESET</button></div></div></div></div>" +
                "</div>");
            // Closes the outer container-fluid div that encloses the breadcrumb and all four rows.
            builder.CloseElement();
        }

        /// <summary>
        /// Method to initialize the chart on after render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs the setup only on the first interactive render, when the chart divs and buttons
            // already exist in the DOM; later renders do nothing here.
            if (firstRender)
            {
                // Awaiting the import first means the module code has run before loadChartsApexPie
                // is invoked. Each awaited call crosses the server connection, and a failure stops
                // the rest of the sequence.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-pie.js");
                await JsRuntime.InvokeVoidAsync("loadChartsApexPie");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The class is tagged with this attribute, so the page runs interactively on the server
        /// and its interop calls travel over the live circuit.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
