/*
 * Shows a PDF-viewer page: a static toolbar and canvas placed inside the shared layout partials.
 * After the first render it loads a page script module and then calls three global script
 * functions by name. BuildRenderTree emits all of the markup, and the only state is the module
 * reference stored on that first render. No event or data binding touches the toolbar, so its
 * buttons, page input and canvas carry only ids and classes.
 */
namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins {
    #line 1 "/app/Base/Server/Components/Pages/Templates/Plugins/PdfViewer.razor"
using Microsoft.JSInterop;

    #line default
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Components;
    using global::Microsoft.AspNetCore.Components.Forms;
    using global::Microsoft.AspNetCore.Components.Rendering;
    using global::Microsoft.AspNetCore.Components.Web;
    using global::Microsoft.AspNetCore.Components.Web.Virtualization;
    using global::Microsoft.JSInterop;
    #nullable restore
    #line 1 "/app/Base/Server/Components/Pages/Templates/Plugins/PdfViewer.razor"

#line default
#line hidden
#nullable disable
    // Only this exact path reaches the component; it declares no route parameters, so nothing from
    // the URL flows in.
    [Route("/blazor/plugins/pdf-viewer")]
    [PdfViewer.__PrivateComponentRenderModeAttribute]
    #nullable restore
    public class PdfViewer : Microsoft.AspNetCore.Components.ComponentBase
    #nullable disable
    {
        private IJSObjectReference _module;

        #pragma warning disable 1998
        /// <summary>
        /// Traced through the open and close calls: wrapper holds Topbar, Sidenav and content-page;
        /// content-page holds container-fluid, which holds the breadcrumb and the viewer markup.
        /// Footer lands in content-page after container-fluid closes, and Customizer follows the
        /// wrapper as its sibling. The integer arguments are sequence numbers the diff uses to
        /// match frames between renders, so they stay literal constants in source order.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "wrapper");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Topbar>(2);
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n    ");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Sidenav>(4);
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            __builder.AddMarkupContent(6, "\r\n    \r\n    \r\n    ");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "content-page");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "container-fluid");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(11);
            __builder.AddComponentParameter(12, "Title", "PDF Viewer");
            __builder.AddComponentParameter(13, "SubTitle", "Plugins");
            __builder.CloseComponent();
            __builder.AddMarkupContent(14, "\r\n\r\n            ");
            // A single markup frame inserted as raw HTML; its content never changes, so re-renders
            // leave the DOM inside it alone. The page count starts as the placeholder text "/ 00".
            __builder.AddMarkupContent(15, "<div class=\"container\"><div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-body\"><div class=\"text-center\"><div class=\"btn-group text-nowrap\"><button class=\"btn btn-dark\" id=\"prev\"><i class=\"ti ti-arrow-left\"></i>\r\n                                            <span class=\"d-none d-sm-inline ms-2\">Previous</span></button>\r\n                                        <button class=\"btn btn-dark\" id=\"next\"><i class=\"ti ti-arrow-right\"></i>\r\n                                            <span class=\"d-none d-sm-inline ms-2\">Next</span></button>\r\n                                        <button class=\"btn btn-dark\" id=\"zoomin\"><i class=\"ti ti-zoom-in\"></i>\r\n                                            <span class=\"d-none d-sm-inline ms-2\">Zoom In</span></button>\r\n                                        <button class=\"btn btn-dark\" id=\"zoomout\"><i class=\"ti ti-zoom-out\"></i>\r\n                                            <span class=\"d-none d-sm-inline ms-2\">Zoom Out</span></button>\r\n                                        <button class=\"btn btn-dark rounded-end-3\" id=\"zoomfit\">100%</button>\r\n                                        <input class=\"form-control rounded-end-0 ms-1\" id=\"page_num\" style=\"width: 50px\" type=\"text\">\r\n                                        <span class=\"input-group-text rounded-start-0 border-start-0\" id=\"page_count\">/\r\n                                            00</span></div></div>\r\n                                <div class=\"text-center overflow-auto mt-3\"><canvas class=\"pdfcanvas border rounded-3\" id=\"the-canvas\"></canvas></div></div></div></div></div></div>");
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\r\n\r\n        ");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Footer>(17);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(18, "\r\n\r\n\r\n");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Customizer>(19);
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
        /// <summary>
        /// firstRender is true only on this instance's first render, so the import and the three
        /// calls run once. Interop waits until here because the DOM must already exist in the
        /// browser.
        /// </summary>
        protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
              #pragma warning disable BL0006
                // Awaited before any call, so the module has finished loading before the named
                // functions run.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/pages/plugins-pdf-viewer.js");
              #pragma warning restore BL0006
                // Invoked on the global scope, not on _module; if any call throws, the await
                // rethrows and the calls after it are skipped.
                await JsRuntime.InvokeVoidAsync("loadPluginsPdfViewer");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        #nullable restore
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; }

        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// One static InteractiveServer instance is shared by all components of this type; the
            /// page runs on the server over a live connection, which the interop calls travel.
            /// </summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl { get; } = global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
