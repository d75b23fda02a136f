/*
 * Renders an Apex area-chart demo page and then hands the page to JavaScript to draw the charts.
 * BuildRenderTree emits a breadcrumb followed by raw HTML rows of empty chart containers. After
 * the first render, OnAfterRenderAsync imports the page script and calls three global functions in
 * a fixed order. The only state is the module reference kept in _module. Nothing in the markup is
 * bound to C# data, so all chart content comes from the script side.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex;

/// <summary>
/// The route makes this class a routable page at this path. The attribute below opts it into
/// interactive server rendering, which OnAfterRenderAsync needs for its JS interop calls.
/// </summary>
[Route("/blazor/templates/charts-apex-area")]
[Area.RenderModeInteractiveServer]
public class Area : ComponentBase
{
    /// <summary>
    /// Holds the reference returned by the dynamic import. It is set once, on the first render, and
    /// is null before that.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Dependency injection supplies this before any lifecycle method runs, so the default!
    /// initializer only silences the nullable warning.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 to 9 are fixed literals that the renderer uses to diff frames. Each
        // call needs its own number, and a repeated one would confuse the diff.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        // PageBreadcrumb receives Title and SubTitle as parameters matched by name. The names must
        // match its parameter properties, or rendering fails at runtime.
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Area Apexchart");
        builder.AddComponentParameter(4, "SubTitle", "Charts");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Markup blocks are inserted as raw HTML and are not diffed internally, so any change
        // means editing the string. Each empty div with an id, such as basic-area, is a container
        // with no content of its own.
        builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Basic Area Chart</h4></div>\r\n\r\n                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"basic-area\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Spline Area</h4></div>\r\n\r\n                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"spline-area\" class=\"apex-charts\"></div></div></div></div></div></div>\r\n    \r\n\r\n    ");
        // The range buttons carry only data-range values and have no Blazor handlers, so clicks do
        // nothing unless script code attaches listeners.
        builder.AddMarkupContent(7, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Area Chart - Datetime X-axis</h4></div>\r\n\r\n                <div class=\"card-body\"><div class=\"toolbar apex-toolbar\"><button data-range=\"1M\" class=\"btn btn-sm btn-light\">1M</button>\r\n                        <button data-range=\"6M\" class=\"btn btn-sm btn-light\">6M</button>\r\n                        <button data-range=\"1Y\" class=\"btn btn-sm btn-light active\">1Y</button>\r\n                        <button data-range=\"YTD\" class=\"btn btn-sm btn-light\">YTD</button>\r\n                        <button data-range=\"ALL\" class=\"btn btn-sm btn-light\">ALL</button></div>\r\n                    <div dir=\"ltr\"><div id=\"area-chart-datetime\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Area with Negative Values</h4></div>\r\n\r\n                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"area-chart-negative\" class=\"apex-charts\"></div></div></div></div></div></div>\r\n    \r\n\r\n    ");
        // This card holds two containers, area-chart-github and area-chart-github2, with a logo
        // row between them.
        builder.AddMarkupContent(8, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Selection - Github Style</h4></div>\r\n\r\n                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"area-chart-github\" class=\"apex-charts\"></div>\r\n                        <div class=\"pt-2 pb-1\"><div class=\"d-flex justify-content-center align-items-center gap-2\"><img src=\"/base/inspinia-blazor/images/logo-sm.png\" class=\"avatar-sm rounded\" alt=\"file-image\">\r\n                                <a href=\"javascript:void(0);\" class=\"text-muted fw-bold fs-md\">INSPINIA</a></div></div>\r\n                        <div id=\"area-chart-github2\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Stacked Area</h4></div>\r\n\r\n                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"stacked-area\" class=\"apex-charts\"></div></div></div></div></div></div>\r\n    \r\n\r\n    ");
        builder.AddMarkupContent(9, "<div class=\"row\"><div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Irregular TimeSeries</h4></div>\r\n\r\n                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"area-timeSeries\" class=\"apex-charts\"></div></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-xl-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Area Chart with Null values</h4></div>\r\n\r\n                <div class=\"card-body\"><div dir=\"ltr\"><div id=\"area-chart-nullvalues\" class=\"apex-charts\"></div></div></div></div></div></div>");
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Guarding on firstRender runs the script setup once per component instance. Later
        // re-renders skip it, so the loaders are not called again on the same containers.
        if (firstRender)
        {
            // Awaiting the import first means the script has been fetched and evaluated before the
            // calls below. Those calls go through JsRuntime, so their names resolve on the global
            // window object rather than on _module's exports.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/chart-apex-area.js");

            // Load Charts Apex Area Js
            await JsRuntime.InvokeVoidAsync("loadChartsApexArea");

            // loadConfig and loadApps follow the chart loader on every chart page in this set, in
            // the same order.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A nested attribute type lets the class be tagged with a render mode. Above, it is referred
    /// to as Area.RenderModeInteractiveServer.
    /// </summary>
    private sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the built-in InteractiveServer mode, so the page runs on the server over a live
        /// connection instead of rendering as static HTML.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
