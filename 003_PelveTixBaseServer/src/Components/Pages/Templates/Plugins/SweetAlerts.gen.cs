/*
 * Serves a page that lists popup-alert examples in a single table inside the shared layout.
 * BuildRenderTree emits the partials, a breadcrumb and one static markup block of buttons
 * identified only by id. OnAfterRenderAsync then imports a page script module and calls three
 * global functions once. The component keeps no state beyond the imported module reference. It
 * attaches no handlers to the buttons, so clicking them does nothing in this class.
 */
namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins {
    #line 1 "/app/Base/Server/Components/Pages/Templates/Plugins/SweetAlerts.razor"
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
    #line 1 "/app/Base/Server/Components/Pages/Templates/Plugins/SweetAlerts.razor"

#line default
#line hidden
#nullable disable
    // One fixed path with no route parameters; each navigation here builds a new instance, which
    // repeats the first-render script calls.
    [Route("/blazor/plugins/sweet-alerts")]
    [SweetAlerts.__PrivateComponentRenderModeAttribute]
    #nullable restore
    public class SweetAlerts : Microsoft.AspNetCore.Components.ComponentBase
#nullable disable
    {
        /// <summary>
        /// Null until the first render's import resolves; only the firstRender branch assigns it,
        /// so later renders keep the same reference.
        /// </summary>
        private IJSObjectReference _module;

        #pragma warning disable 1998
        /// <summary>
        /// Nesting, traced through open and close calls: wrapper holds Topbar, Sidenav and
        /// content-page; content-page holds container-fluid with the breadcrumb and the examples
        /// table, then the Footer. Customizer comes after the wrapper closes. The integer first
        /// arguments are sequence numbers from 0 to 19 that the diff uses to pair frames, so they
        /// must stay constants in source order.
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
            // SubTitle is added before Title here, but parameters are matched by name, so the
            // breadcrumb still shows SweetAlert2 as the title and Plugins as the subtitle.
            __builder.AddComponentParameter(12, "SubTitle", "Plugins");
            __builder.AddComponentParameter(13, "Title", "SweetAlert2");
            __builder.CloseComponent();
            __builder.AddMarkupContent(14, "\r\n\r\n            ");
            // A single raw HTML frame holding a twelve-row table, each row pairing a heading and
            // description with its buttons. Nineteen buttons in all: the All States row holds five
            // and the Position row four. Ids do not always echo the row heading: the cancel-button
            // row uses sweetalert-params and the auto-close row uses sweetalert-close. Renaming an
            // id here breaks the link to anything that looks buttons up by id. Because the frame
            // never changes, re-renders leave this DOM untouched.
            __builder.AddMarkupContent(15, "<div class=\"container\"><div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Examples</h4></div>\r\n                            <div class=\"card-body\"><div class=\"table-responsive-sm\"><table class=\"table mb-0\"><tbody><tr><td><h5 class=\"mb-1\">Basic</h5>\r\n                                                    <p class=\"text-muted mb-0\">Displays a simple SweetAlert popup.</p></td>\r\n                                                <td><button class=\"btn btn-sm btn-primary\" id=\"sweetalert-basic\" type=\"button\">Click me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">Title</h5>\r\n                                                    <p class=\"text-muted mb-0\">A popup with a title and supporting text.\r\n                                                    </p></td>\r\n                                                <td><button class=\"btn btn-sm btn-primary\" id=\"sweetalert-title\" type=\"button\">Click Me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">HTML</h5>\r\n                                                    <p class=\"text-muted mb-0\">Shows a popup with custom HTML content.\r\n                                                    </p></td>\r\n                                                <td><button class=\"btn btn-sm btn-primary\" id=\"custom-html-alert\" type=\"button\">Toggle HTML SweetAlert</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">All States</h5>\r\n                                                    <p class=\"text-muted mb-0\">Examples of SweetAlert in different alert\r\n                                                        states.</p></td>\r\n                                                <td><div class=\"d-flex flex-wrap gap-2\"><button class=\"btn btn-sm btn-info\" id=\"sweetalert-info\" type=\"button\">Toggle Info</button>\r\n                                                        <button class=\"btn btn-sm btn-warning\" id=\"sweetalert-warning\" type=\"button\">Toggle Warning</button>\r\n                                                        <button class=\"btn btn-sm btn-danger\" id=\"sweetalert-error\" type=\"button\">Toggle Error</button>\r\n                                                        <button class=\"btn btn-sm btn-success\" id=\"sweetalert-success\" type=\"button\">Toggle Success</button>\r\n                                                        <button class=\"btn btn-sm btn-primary\" id=\"sweetalert-question\" type=\"button\">Toggle Question</button></div></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">Long Content</h5>\r\n                                                    <p class=\"text-muted mb-0\">A popup with extended content for\r\n                                                        demonstration.</p></td>\r\n                                                <td><button class=\"btn btn-sm btn-secondary\" id=\"sweetalert-longcontent\" type=\"button\">Click Me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">With Confirm Button</h5>\r\n                                                    <p class=\"text-muted mb-0\">A confirmation dialog with an attached\r\n                                                        action.</p></td>\r\n                                                <td><button class=\"btn btn-sm btn-secondary\" id=\"sweetalert-confirm-button\" type=\"button\">Click Me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">With Cancel Button</h5>\r\n                                                    <p class=\"text-muted mb-0\">Includes cancel and confirm options with\r\n                                                        different actions.</p></td>\r\n                                                <td><button class=\"btn btn-sm btn-secondary\" id=\"sweetalert-params\" type=\"button\">Click Me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">With Image Header (Logo)</h5>\r\n                                                    <p class=\"text-muted mb-0\">Custom popup with a logo or image header.\r\n                                                    </p></td>\r\n                                                <td><button class=\"btn btn-sm btn-secondary\" id=\"sweetalert-image\" type=\"button\">Click Me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">Auto Close</h5>\r\n                                                    <p class=\"text-muted mb-0\">Displays a popup that closes\r\n                                                        automatically after a timeout.</p></td>\r\n                                                <td><button class=\"btn btn-sm btn-secondary\" id=\"sweetalert-close\" type=\"button\">Click Me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">Position</h5>\r\n                                                    <p class=\"text-muted mb-0\">Shows the alert in different screen\r\n                                                        positions.</p></td>\r\n                                                <td><div class=\"d-flex flex-wrap gap-2\"><button class=\"btn btn-sm btn-primary\" id=\"position-top-start\">Top Start</button>\r\n                                                        <button class=\"btn btn-sm btn-primary\" id=\"position-top-end\">Top\r\n                                                            End</button>\r\n                                                        <button class=\"btn btn-sm btn-primary\" id=\"position-bottom-start\">Bottom Start</button>\r\n                                                        <button class=\"btn btn-sm btn-primary\" id=\"position-bottom-end\">Bottom End</button></div></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">With Custom Padding, Background</h5>\r\n                                                    <p class=\"text-muted mb-0\">Popup with custom dimensions, padding,\r\n                                                        and background style.</p></td>\r\n                                                <td><button class=\"btn btn-sm btn-secondary\" id=\"custom-padding-width-alert\" type=\"button\">Click Me</button></td></tr>\r\n                                            <tr><td><h5 class=\"mb-1\">Ajax Request</h5>\r\n                                                    <p class=\"text-muted mb-0\">Demonstrates an alert with an Ajax\r\n                                                        request.</p></td>\r\n                                                <td><button class=\"btn btn-sm btn-secondary\" id=\"ajax-alert\" type=\"button\">Click Me</button></td></tr></tbody></table></div></div></div></div></div></div>");
            // Closes container-fluid, so the Footer below belongs to content-page.
            __builder.CloseElement();
            // Whitespace text node between the container and the Footer; it only affects spacing.
            __builder.AddMarkupContent(16, "\r\n        \r\n\r\n        ");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Footer>(17);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(18, "\r\n\r\n\r\n");
            // Placed after both closes, so it is a top-level sibling of the wrapper.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Customizer>(19);
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Acts only when firstRender is true, once per instance; interop has to wait until now
        /// because the buttons must exist in the browser DOM first.
        /// </summary>
        protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
              #pragma warning disable BL0006
                // Awaited, so the module has finished loading before any function below is called.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/pages/plugins-sweetalerts.js");
              #pragma warning restore BL0006
                // Called on the global scope, not through _module; the three awaits run in order,
                // and an exception from any of them skips the ones after it.
                await JsRuntime.InvokeVoidAsync("loadPluginsSweetalerts");
               
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        #nullable restore
        /// <summary>
        /// Set by the framework's injection before any lifecycle method runs, which the
        /// first-render calls rely on.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; }

        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// A single static InteractiveServer mode shared by every instance; the component runs
            /// on the server with a live connection, over which the interop calls travel.
            /// </summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl { get; } = global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
