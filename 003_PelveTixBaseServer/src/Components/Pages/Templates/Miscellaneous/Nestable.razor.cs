/*
 * Renders a static demo page of drag-and-drop nested lists and then hands it to browser scripts.
 * BuildRenderTree emits a breadcrumb component followed by fixed HTML blocks, and no Blazor event
 * handlers are attached. The class names nested-sortable, nested-sortable-handle and sort-handle
 * are the only link between that markup and any script. After the first interactive render,
 * OnAfterRenderAsync imports a JavaScript module by URL and then calls three global functions in a
 * fixed order, so the DOM from BuildRenderTree already exists when they run.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Numerics;
namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous
{
    /// <summary>
    /// A routable page at a fixed path with no route parameters, so every visit renders the same
    /// tree.
    /// </summary>
    [Route("/blazor/templates/misc-nestable")]
    [InteractiveServerRenderMode]
    public class Nestable : ComponentBase
    {
        /// <summary>
        /// Set by dependency injection before any lifecycle method runs; default! only silences the
        /// nullable warning until then.
        /// </summary>
        [Inject]
        IJSRuntime JsRuntime { get; set; } = default!;
        /// <summary>
        /// Holds the module reference returned by the import in OnAfterRenderAsync; it stays
        /// default! until the first interactive render has completed that import.
        /// </summary>
        IJSObjectReference _module = default!;

        /// <summary>
        /// Builds the whole page in one pass with no branches or state, so every render produces an
        /// identical tree and diffing against the previous render finds no changes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 7 are fixed per source position and rise through the method;
            // Blazor's diff matches frames by them, so they must stay constant for each position
            // when the markup is edited.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // PageBreadcrumb receives two string parameters by name; Blazor throws at runtime if a
            // name has no matching parameter property on that component.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Nestable List");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            // Closes the component frame opened at sequence 2; every Open call needs its Close, or
            // the render tree is malformed.
            builder.CloseComponent();
            // Whitespace text kept as its own markup frame between the breadcrumb and the first
            // row.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Inserted as raw, unencoded HTML in one opaque frame. The left card nests lists three
            // levels deep: Development Phase holds a list whose Backend API Setup item holds
            // another list. The right card builds a deeper tree under Project Alpha, where the
            // classes nested-1 to nested-3 match each item's depth and every item starts with a
            // sort-handle icon.
            builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Nested Sortables List</h4></div>\r\n\r\n                <div class=\"card-body\"><p class=\"text-muted\">\r\n                        Use <code>nested-sortable</code> classes on the <code>list-group</code> element to enable\r\n                        drag-and-drop sorting of hierarchical task items.\r\n                    </p>\r\n\r\n                    <div class=\"list-group fw-medium nested-sortable\"><div class=\"list-group-item\">Design Phase</div>\r\n                        <div class=\"list-group-item\">Development Phase\r\n                            <div class=\"list-group nested-sortable\"><div class=\"list-group-item\">Frontend Implementation</div>\r\n                                <div class=\"list-group-item\">Backend API Setup\r\n                                    <div class=\"list-group nested-sortable\"><div class=\"list-group-item\">Authentication Module</div>\r\n                                        <div class=\"list-group-item\">Database Schema</div></div></div></div></div>\r\n                        <div class=\"list-group-item\">Testing Phase\r\n                            <div class=\"list-group nested-sortable\"><div class=\"list-group-item\">Unit Tests</div>\r\n                                <div class=\"list-group-item\">Integration Tests</div></div></div></div></div></div></div>\r\n        \r\n\r\n        <div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Nested Sortables List with Handle</h4></div>\r\n\r\n                <div class=\"card-body\"><p class=\"text-muted\">Use <code>nested-sortable-handle</code> class to list-group class to set a\r\n                        nested list with sortable items.</p>\r\n\r\n                    <div class=\"list-group fw-medium nested-sortable-handle\"><div class=\"list-group-item nested-1\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>Project Alpha\r\n                            <div class=\"list-group nested-sortable-handle\"><div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>Design Phase</div>\r\n                                <div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>Development Phase\r\n                                    <div class=\"list-group nested-sortable-handle\"><div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>Frontend\r\n                                            Module</div>\r\n                                        <div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>Backend\r\n                                            Module</div>\r\n                                        <div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>API\r\n                                            Integration</div>\r\n                                        <div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>Unit Testing\r\n                                        </div></div></div>\r\n                                <div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>QA Review</div>\r\n                                <div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>Deployment</div></div></div></div></div></div></div></div>\r\n    \r\n\r\n    ");
            // Second static row: the outer list-group carries no nested-sortable class, only the
            // three inner lists under Tasks, Milestones and Teams do, each with three items.
            builder.AddMarkupContent(7, "<div class=\"row\"><div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Sortable with Icons</h4></div>\r\n\r\n                <div class=\"card-body\"><p class=\"text-muted\">Use <code>nested-sortable</code> class to list-group class to set a nested\r\n                        list with sortable items where icons are given within list-group-item.</p>\r\n\r\n                    <div class=\"list-group border-dashed\"><div class=\"list-group-item\"><div class=\"d-flex align-items-center gap-2 mb-2\"><div class=\"avatar-xs flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-layout-kanban fs-sm text-primary\"></i></span></div>\r\n                                <div><h5 class=\"mb-0\">Tasks</h5></div></div>\r\n\r\n                            <div class=\"list-group nested-sortable border-0\"><div class=\"list-group-item\"><i class=\"ti ti-check fs-sm me-2 text-muted\"></i>To Do\r\n                                </div>\r\n                                <div class=\"list-group-item\"><i class=\"ti ti-progress fs-sm me-2 text-muted\"></i>In\r\n                                    Progress</div>\r\n                                <div class=\"list-group-item\"><i class=\"ti ti-checklist fs-sm me-2 text-muted\"></i>Completed</div></div></div>\r\n\r\n                        <div class=\"list-group-item\"><div class=\"d-flex align-items-center gap-2 mb-2\"><div class=\"avatar-xs flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-flag fs-sm text-primary\"></i></span></div>\r\n                                <div><h5 class=\"mb-0\">Milestones</h5></div></div>\r\n                            <div class=\"list-group nested-sortable border-0\"><div class=\"list-group-item\"><i class=\"ti ti-flag fs-sm me-2 text-muted\"></i>Project\r\n                                    Kickoff</div>\r\n                                <div class=\"list-group-item\"><i class=\"ti ti-flag fs-sm me-2 text-muted\"></i>Phase 1\r\n                                    Completion</div>\r\n                                <div class=\"list-group-item\"><i class=\"ti ti-flag fs-sm me-2 text-muted\"></i>Final\r\n                                    Delivery</div></div></div>\r\n\r\n                        <div class=\"list-group-item\"><div class=\"d-flex align-items-center gap-2 mb-2\"><div class=\"avatar-xs flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-users fs-sm text-primary\"></i></span></div>\r\n                                <div><h5 class=\"mb-0\">Teams</h5></div></div>\r\n                            <div class=\"list-group nested-sortable border-0\"><div class=\"list-group-item\"><i class=\"ti ti-user fs-sm me-2 text-muted\"></i>Development\r\n                                    Team</div>\r\n                                <div class=\"list-group-item\"><i class=\"ti ti-user fs-sm me-2 text-muted\"></i>Design Team\r\n                                </div>\r\n                                <div class=\"list-group-item\"><i class=\"ti ti-user fs-sm me-2 text-muted\"></i>QA Team\r\n                                </div></div></div></div></div></div></div></div>");
            // Closes the container-fluid div opened at sequence 0, balancing the only OpenElement
            // call.
            builder.CloseElement();
        }

        /// <summary>
        /// Called only once the component is interactive, never during server prerendering, which
        /// is why the JavaScript interop sits here and not in BuildRenderTree.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limits the import and setup calls to the first render; on later renders the method
            // returns without touching script.
            if (firstRender)
            {
                // Blazor treats the identifier import as a dynamic ES module import, which
                // resolves only after the module has loaded and its top-level code has run.
                IJSObjectReference module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-nestable.js");
                this._module = module;

                // These calls go through JsRuntime, not _module, so each name is looked up on the
                // browser's global window object. Each call is awaited before the next, giving the
                // order loadNestable, loadConfig, loadApps; if one throws, the remaining calls are
                // skipped and the exception propagates out of this method.
                await JsRuntime.InvokeVoidAsync("loadNestable");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Nested so that [InteractiveServerRenderMode] on the class binds to this type, because C#
        /// resolves names in the enclosing class before namespaces; private and sealed keeps it to
        /// this component.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Makes the component run interactively on the server over a SignalR circuit, which is
            /// what lets OnAfterRenderAsync and JavaScript interop execute.
            /// </summary>
            public override IComponentRenderMode Mode => Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
        }
    }
}
