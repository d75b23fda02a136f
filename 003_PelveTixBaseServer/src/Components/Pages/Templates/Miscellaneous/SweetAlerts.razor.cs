/*
 * Renders a static catalogue of SweetAlert2 demos as a table of buttons and then initialises
 * browser scripts for it. BuildRenderTree emits a breadcrumb and one fixed HTML block. Every
 * button has an id but no Blazor handler, so clicks reach only listeners that script attaches by
 * those ids. On the first interactive render, OnAfterRenderAsync imports a module and then awaits
 * three global functions, loadMiscSweetAlert first, so the buttons already exist when they run.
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
    /// Fixed route with no parameters; the page has no inputs, so every visit renders the same
    /// table.
    /// </summary>
    [Route("/blazor/templates/misc-sweet-alerts")]
    [InteractiveServerRenderMode]
    public class SweetAlerts : ComponentBase
    {
        /// <summary>
        /// Supplied by dependency injection before any lifecycle method; default! only quiets the
        /// nullable check.
        /// </summary>
        [Inject]
        IJSRuntime JsRuntime { get; set; } = default!;
        /// <summary>
        /// Filled with the imported module reference once the first interactive render awaits the
        /// import.
        /// </summary>
        IJSObjectReference _module = default!;

        /// <summary>
        /// Has no branches or fields, so every render yields the same frames and later renders
        /// leave the DOM unchanged.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are tied to source positions, and Blazor's diff relies on them
            // staying constant and increasing, 0 through 6 here.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // Parameters are matched by name to PageBreadcrumb's properties; a mismatched name
            // throws when parameters are set.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "SweetAlert2");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            // Ends the breadcrumb component frame opened at sequence 2.
            builder.CloseComponent();
            // Whitespace kept as a separate frame between the breadcrumb and the table row.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The table has twelve rows, each pairing a label and description with its buttons, 19
            // buttons in total. The All States row holds five buttons and the Position row four;
            // every other row holds one. Each button carries a distinct id, so a listener looking
            // one up by id finds exactly one element. The four position buttons omit
            // type="button", unlike the others.
            builder.AddMarkupContent(6, "<div class=\"row justify-content-center\"><div class=\"col-lg-8\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Examples</h4></div>\r\n\r\n                <div class=\"card-body\"><div class=\"table-responsive-sm\"><table class=\"table mb-0\"><tbody><tr><td><h5 class=\"mb-1\">Basic</h5>\r\n                                        <p class=\"text-muted mb-0\">Displays a simple SweetAlert popup.</p></td>\r\n                                    <td><button type=\"button\" class=\"btn btn-sm btn-primary\" id=\"sweetalert-basic\">Click\r\n                                            me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">Title</h5>\r\n                                        <p class=\"text-muted mb-0\">A popup with a title and supporting text.\r\n                                        </p></td>\r\n                                    <td><button type=\"button\" class=\"btn btn-sm btn-primary\" id=\"sweetalert-title\">Click\r\n                                            Me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">HTML</h5>\r\n                                        <p class=\"text-muted mb-0\">Shows a popup with custom HTML content.\r\n                                        </p></td>\r\n                                    <td><button type=\"button\" class=\"btn btn-sm btn-primary\" id=\"custom-html-alert\">Toggle HTML SweetAlert</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">All States</h5>\r\n                                        <p class=\"text-muted mb-0\">Examples of SweetAlert in different alert\r\n                                            states.</p></td>\r\n                                    <td><div class=\"d-flex flex-wrap gap-2\"><button type=\"button\" id=\"sweetalert-info\" class=\"btn btn-sm btn-info\">Toggle Info</button>\r\n                                            <button type=\"button\" id=\"sweetalert-warning\" class=\"btn btn-sm btn-warning\">Toggle Warning</button>\r\n                                            <button type=\"button\" id=\"sweetalert-error\" class=\"btn btn-sm btn-danger\">Toggle Error</button>\r\n                                            <button type=\"button\" id=\"sweetalert-success\" class=\"btn btn-sm btn-success\">Toggle Success</button>\r\n                                            <button type=\"button\" id=\"sweetalert-question\" class=\"btn btn-sm btn-primary\">Toggle Question</button></div></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">Long Content</h5>\r\n                                        <p class=\"text-muted mb-0\">A popup with extended content for\r\n                                            demonstration.</p></td>\r\n                                    <td><button type=\"button\" id=\"sweetalert-longcontent\" class=\"btn btn-sm btn-secondary\">Click Me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">With Confirm Button</h5>\r\n                                        <p class=\"text-muted mb-0\">A confirmation dialog with an attached\r\n                                            action.</p></td>\r\n                                    <td><button type=\"button\" id=\"sweetalert-confirm-button\" class=\"btn btn-sm btn-secondary\">Click Me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">With Cancel Button</h5>\r\n                                        <p class=\"text-muted mb-0\">Includes cancel and confirm options with\r\n                                            different actions.</p></td>\r\n                                    <td><button type=\"button\" id=\"sweetalert-params\" class=\"btn btn-sm btn-secondary\">Click Me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">With Image Header (Logo)</h5>\r\n                                        <p class=\"text-muted mb-0\">Custom popup with a logo or image header.\r\n                                        </p></td>\r\n                                    <td><button type=\"button\" id=\"sweetalert-image\" class=\"btn btn-sm btn-secondary\">Click Me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">Auto Close</h5>\r\n                                        <p class=\"text-muted mb-0\">Displays a popup that closes\r\n                                            automatically after a timeout.</p></td>\r\n                                    <td><button type=\"button\" id=\"sweetalert-close\" class=\"btn btn-sm btn-secondary\">Click Me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">Position</h5>\r\n                                        <p class=\"text-muted mb-0\">Shows the alert in different screen\r\n                                            positions.</p></td>\r\n                                    <td><div class=\"d-flex flex-wrap gap-2\"><button class=\"btn btn-sm btn-primary\" id=\"position-top-start\">Top\r\n                                                Start</button>\r\n                                            <button class=\"btn btn-sm btn-primary\" id=\"position-top-end\">Top\r\n                                                End</button>\r\n                                            <button class=\"btn btn-sm btn-primary\" id=\"position-bottom-start\">Bottom\r\n                                                Start</button>\r\n                                            <button class=\"btn btn-sm btn-primary\" id=\"position-bottom-end\">Bottom\r\n                                                End</button></div></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">With Custom Padding, Background</h5>\r\n                                        <p class=\"text-muted mb-0\">Popup with custom dimensions, padding,\r\n                                            and background style.</p></td>\r\n                                    <td><button type=\"button\" id=\"custom-padding-width-alert\" class=\"btn btn-sm btn-secondary\">Click Me</button></td></tr>\r\n                                <tr><td><h5 class=\"mb-1\">Ajax Request</h5>\r\n                                        <p class=\"text-muted mb-0\">Demonstrates an alert with an Ajax\r\n                                            request.</p></td>\r\n                                    <td><button type=\"button\" id=\"ajax-alert\" class=\"btn btn-sm btn-secondary\">Click\r\n                                            Me</button></td></tr></tbody></table></div></div></div></div></div>");
            // Closes the container-fluid div from sequence 0, the only element opened by
            // OpenElement.
            builder.CloseElement();
        }

        /// <summary>
        /// Called only after an interactive render, not during prerendering, so JavaScript interop
        /// is available and the buttons are in the DOM.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Restricts setup to the first render so the module is imported and the setup
            // functions run only once per component instance.
            if (firstRender)
            {
                // Blazor handles import as a dynamic ES module import; awaiting it means the
                // module has loaded and run its top-level code before the calls below.
                IJSObjectReference module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-sweetalerts.js");
                this._module = module;

                // Invoked through JsRuntime, so the name resolves on the global window object
                // rather than among the module's exports; it is awaited before loadConfig and
                // loadApps start.
                await JsRuntime.InvokeVoidAsync("loadMiscSweetAlert");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // The last of three sequential awaits; if an earlier call throws, this one never
                // runs and the exception leaves OnAfterRenderAsync.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The class's [InteractiveServerRenderMode] resolves to this nested type because C#
        /// searches the enclosing class before namespaces; it is private and sealed to this page.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns interactive server mode, so the page runs over a SignalR circuit and its
            /// after-render interop can execute.
            /// </summary>
            public override IComponentRenderMode Mode => Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
        }
    }
}
