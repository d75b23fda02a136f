/*
 * Renders a page of eight vector map examples and, on the first interactive render, loads eight
 * map data scripts and a page script before calling three global setup functions. BuildRenderTree
 * writes a breadcrumb and a fixed HTML block of empty 360px divs, each with its own id.
 * OnAfterRenderAsync awaits each import before starting the next, so every data file has finished
 * loading before maps-vector.js runs and before loadMapsVector is called. The only state kept is
 * the module reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Maps
{
    /// <summary>
    /// The route plus the nested attribute below make this an interactive server page; without an
    /// interactive mode OnAfterRenderAsync would not run and none of the scripts would load.
    /// </summary>
    [Route("/blazor/templates/maps-vector")]
    [InteractiveServerRenderMode]
    public class Vector : ComponentBase
    {
        /// <summary>
        /// AddMarkupContent inserts this as raw HTML, so it is not escaped. The eight divs are
        /// empty and carry only an id and a height, so whatever draws into them must find them by
        /// id; renaming one here changes what the JavaScript side can reach.
        /// </summary>
        private const string ExamplesMarkup =
            "<div class=\"container\"><div class=\"row\"><div class=\"col-lg-12\"><div class=\"card\"><div class=\"card-header border-0 border-bottom border-dashed\"><h4 class=\"card-title\">Examples</h4></div>\r\n\r\n" +
            "                <div class=\"card-body\"><div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">World Vector Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">A global map showing countries with interactive markers.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"world-map-markers\" style=\"height: 360px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">World Vector Live Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Live dynamic vector representation of the world with real-time\r\n" +
            "                                features.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"world-map-markers-line\" style=\"height: 360px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">US Vector Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Interactive vector map of the United States with state-level\r\n" +
            "                                details.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"usa-vector-map\" style=\"height: 360px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">India Vector Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Detailed vector map of India with region highlights.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"india-vector-map\" style=\"height: 360px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Canada Vector Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Displays Canadian provinces and territories with interactive\r\n" +
            "                                regions.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"canada-vector-map\" style=\"height: 360px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Russia Vector Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Interactive map highlighting major regions across Russia.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"russia-vector-map\" style=\"height: 360px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Iraq Vector Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Vector visualization of Iraq highlighting provinces and regions.\r\n" +
            "                            </p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"iraq-vector-map\" style=\"height: 360px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Spain Vector Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Geographical map of Spain with region-based interaction.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"spain-vector-map\" style=\"height: 360px\"></div></div></div></div></div></div></div></div>";

        /// <summary>
        /// Holds a module reference from the import sequence and is null before the first render's
        /// imports finish.
        /// </summary>
        private IJSObjectReference? _module;

        /// <summary>
        /// Set by dependency injection before lifecycle methods run; default! only suppresses the
        /// nullable warning.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Sequence numbers 0 to 6 are literals tied to source positions so the renderer can diff
        /// renders; keep each one attached to its call.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // Title and SubTitle are matched to PageBreadcrumb's parameters by name, and an
            // unknown name makes rendering throw.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Vector Maps");
            builder.AddComponentParameter(4, "SubTitle", "Maps");
            builder.CloseComponent();
            builder.CloseElement();
            // The div is already closed, so the whitespace and the examples block render as
            // siblings after the container-fluid div.
            builder.AddMarkupContent(5, " \r\n\r\n");
            builder.AddMarkupContent(6, ExamplesMarkup);
        }

        /// <summary>
        /// Runs after every render, but only the first one triggers the imports and setup, so the
        /// scripts are requested once per component instance.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Each import is awaited before the next starts, so the data scripts load one
                // after another in the order listed; any that fails to load throws and stops the
                // rest, including the page script and the setup calls.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/in-mill-en.js");
                // Every assignment replaces the previous reference, so when the block finishes,
                // _module holds the reference for maps-vector.js.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/canada.js");
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/iraq.js");
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/russia.js");
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/spain.js");
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/us-aea-en.js");
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/us-lcc-en.js");
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "./js/maps/us-mill-en.js");
                // The page script is imported last, after all eight data files, and it uses a
                // root-relative path while the data files use ./ paths.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/maps-vector.js");

                // These names are resolved on the global window object rather than on _module and
                // run in this order; a name that is not defined there throws a JSException and
                // skips the calls after it.
                await JsRuntime.InvokeVoidAsync("loadMapsVector");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The class-level [InteractiveServerRenderMode] resolves to this private nested subclass,
        /// which reports RenderMode.InteractiveServer.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
