/*
 * Renders a static PDF viewer shell, with toolbar buttons, a page-number box and a canvas, then
 * starts browser scripts on it. Nothing in C# reacts to the controls: there are no Blazor
 * handlers, and the elements are reachable only by their ids. After the first interactive render,
 * a module is imported and three global functions run in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Numerics;
namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous
{
    /// <summary>
    /// Fixed route, no parameters.
    /// </summary>
    [Route("/blazor/templates/misc-pdf-viewer")]
    [InteractiveServerRenderMode]
    public class PdfViewer : ComponentBase
    {
        [Inject]
        IJSRuntime JsRuntime { get; set; } = default!;
        /// <summary>
        /// Set to the imported module reference on first interactive render; default! before that.
        /// </summary>
        IJSObjectReference _module = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "PDF Viewer");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Controls are bare elements identified by the ids prev, next, zoomin, zoomout,
            // zoomfit, page_num, page_count and the-canvas. page_count starts as the literal text
            // / 00, and page_num starts empty.
            builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-body\"><div class=\"text-center\"><div class=\"btn-group text-nowrap\"><button id=\"prev\" class=\"btn btn-dark\"><i class=\"ti ti-arrow-left\"></i>\r\n                                <span class=\"d-none d-sm-inline ms-2\">Previous</span></button>\r\n\r\n                            <button id=\"next\" class=\"btn btn-dark\"><i class=\"ti ti-arrow-right\"></i>\r\n                                <span class=\"d-none d-sm-inline ms-2\">Next</span></button>\r\n\r\n                            <button id=\"zoomin\" class=\"btn btn-dark\"><i class=\"ti ti-zoom-in\"></i>\r\n                                <span class=\"d-none d-sm-inline ms-2\">Zoom In</span></button>\r\n\r\n                            <button id=\"zoomout\" class=\"btn btn-dark\"><i class=\"ti ti-zoom-out\"></i>\r\n                                <span class=\"d-none d-sm-inline ms-2\">Zoom Out</span></button>\r\n\r\n                            <button id=\"zoomfit\" class=\"btn btn-dark rounded-end-3\">\r\n                                100%\r\n                            </button>\r\n\r\n                            <input type=\"text\" class=\"form-control rounded-end-0 ms-1\" id=\"page_num\" style=\"width: 50px;\">\r\n                            <span class=\"input-group-text rounded-start-0 border-start-0\" id=\"page_count\">/ 00</span></div></div>\r\n\r\n                    <div class=\"text-center overflow-auto mt-3\"><canvas id=\"the-canvas\" class=\"pdfcanvas border rounded-3\"></canvas></div></div></div></div></div>");
            builder.CloseElement();
        }

        /// <summary>
        /// Skipped during prerendering; runs once the interactive circuit exists and the markup is
        /// in the DOM.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Awaited dynamic import; the module has loaded before any setup call.
                IJSObjectReference module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-pdf-viewer.js");
                this._module = module;

                // Global functions called in sequence, each awaited; the first failure propagates
                // and skips the remaining calls.
                await JsRuntime.InvokeVoidAsync("loadPdfViewer");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Bound by the class's attribute through nested-type name lookup; sets interactive server
        /// mode for this page only.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
        }
    }
}
