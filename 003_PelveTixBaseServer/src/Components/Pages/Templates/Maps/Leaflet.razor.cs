/*
 * Renders a page of seven Leaflet map examples and, on the first interactive render, imports a
 * browser script and calls three global JavaScript functions to set them up. BuildRenderTree
 * writes a breadcrumb and a fixed HTML block whose empty divs carry only an id and a height.
 * OnAfterRenderAsync runs only after that markup is in the DOM, so the JavaScript can find those
 * divs. The order is fixed: markup first, then the awaited import, then the three calls in
 * sequence.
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
    /// interactive mode OnAfterRenderAsync does not run and no script would be loaded.
    /// </summary>
    [Route("/blazor/templates/maps-leaflet")]
    [InteractiveServerRenderMode]
    public class Leaflet : ComponentBase
    {
        /// <summary>
        /// AddMarkupContent inserts this as raw HTML, so it is not escaped and not diffed element
        /// by element. Each example row pairs a title and text with an empty 300px div, and
        /// anything that fills those divs has to find them by id, so renaming an id here changes
        /// what the JavaScript side can reach.
        /// </summary>
        private const string ExamplesMarkup =
            "<div class=\"container\"><div class=\"row\"><div class=\"col-lg-12\"><div class=\"card\"><div class=\"card-header border-0 border-bottom border-dashed\"><h4 class=\"card-title\">Examples</h4></div>\r\n\r\n" +
            "                <div class=\"card-body\"><div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Basic Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">A simple Leaflet map centered with default tile layer and\r\n" +
            "                                controls.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"basicMap\" style=\"height: 300px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Marker, Circle & Polygon</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Shows how to add interactive markers, circles, and polygons on\r\n" +
            "                                the map.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"shapeMap\" style=\"height: 300px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Draggable Marker with Popup</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Allows dragging a marker with a popup that displays dynamic\r\n" +
            "                                content.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"dragMap\" style=\"height: 300px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">User Location</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Uses the browser's geolocation API to show the user's current\r\n" +
            "                                location.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"userLocation\" style=\"height: 300px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Custom Icons</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Demonstrates using custom image icons for Leaflet map markers.\r\n" +
            "                            </p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"customIcons\" style=\"height: 300px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Layer Control</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Toggles between multiple map layers or overlays using Leaflet’s\r\n" +
            "                                layer control.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"layerControl\" style=\"height: 300px\"></div></div></div>\r\n\r\n" +
            "                    <div class=\"my-4 border-top border-dashed\"></div>\r\n\r\n" +
            "                    <div class=\"row g-3\"><div class=\"col-lg-4\"><h5 class=\"mb-1\">Interactive Choropleth Map</h5>\r\n" +
            "                            <p class=\"text-muted mb-0\">Displays region-based data using GeoJSON and interactive color\r\n" +
            "                                scales.</p></div>\r\n" +
            "                        <div class=\"col-lg-8\"><div id=\"geoJson\" style=\"height: 300px\"></div></div></div></div></div></div></div></div>";

        /// <summary>
        /// Reference to the imported script module; it stays null until the first render's import
        /// completes.
        /// </summary>
        private IJSObjectReference? _module;

        /// <summary>
        /// Set by Blazor's dependency injection before lifecycle methods run; default! only
        /// suppresses the nullable warning until then.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Sequence numbers 0 to 6 are literals tied to each source position so the renderer can
        /// diff renders; keep each number fixed to its call when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // Parameters are matched by name, so Title and SubTitle must exist on PageBreadcrumb
            // or rendering throws.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Leaflet");
            builder.AddComponentParameter(4, "SubTitle", "Maps");
            builder.CloseComponent();
            builder.CloseElement();
            // The div is closed before these two calls, so the whitespace and the example block
            // are siblings of the container-fluid div, not children of it.
            builder.AddMarkupContent(5, " \r\n\r\n");
            builder.AddMarkupContent(6, ExamplesMarkup);
        }

        /// <summary>
        /// Called after every render, but the body acts only when firstRender is true, so the
        /// import and setup calls happen once per component instance.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Awaiting the import means the script has loaded and run its top-level code
                // before the calls below; browsers cache modules by URL, so a second import of the
                // same path does not run it again.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/maps-leaflet.js");

                // These names are looked up on the global window object, not on _module, and are
                // awaited one at a time; if a name is not defined there, the call throws a
                // JSException and the later calls do not run.
                await JsRuntime.InvokeVoidAsync("loadLeaflet");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The class-level [InteractiveServerRenderMode] refers to this private nested subclass,
        /// which reports RenderMode.InteractiveServer as the component's mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
