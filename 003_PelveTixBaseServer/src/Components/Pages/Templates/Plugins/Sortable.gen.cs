/*
 * Serves a page of nested drag-and-drop list demos inside the shared layout. BuildRenderTree
 * places Topbar, Sidenav, a breadcrumb, two static markup blocks, a Footer and a Customizer.
 * OnAfterRenderAsync then imports a page script module and calls three global functions in a fixed
 * order. The lists are plain HTML whose only hooks are classes such as nested-sortable,
 * nested-sortable-handle and sort-handle. This class binds no handlers or data to them, so
 * reordering the items changes nothing the component knows about. The imported module reference is
 * the only field the component sets itself.
 */
namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins {
    #line 1 "/app/Base/Server/Components/Pages/Templates/Plugins/Sortable.razor"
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
    #line 1 "/app/Base/Server/Components/Pages/Templates/Plugins/Sortable.razor"
#line default
#line hidden
#nullable disable
    // Bound to one fixed path with no parameters; navigating there creates a fresh instance, so
    // the first-render work runs again for each visit.
    [Route("/blazor/plugins/sortable")]
    [Sortable.__PrivateComponentRenderModeAttribute]
    #nullable restore
    public class Sortable : Microsoft.AspNetCore.Components.ComponentBase
    #nullable disable
    {
        /// <summary>
        /// Null until the first render's import completes; after that it holds the same reference
        /// for the life of the instance, since only the firstRender branch assigns it.
        /// </summary>
        private IJSObjectReference _module;

        #pragma warning disable 1998
        /// <summary>
        /// Open and close calls nest as follows: wrapper contains Topbar, Sidenav and content-page;
        /// content-page contains container-fluid, which holds the breadcrumb and both markup
        /// blocks. Footer follows inside content-page, and Customizer sits after the wrapper.
        /// Sequence numbers run from 0 to 20 without gaps. They must stay constants in source order
        /// because the diff matches frames by them across renders.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "wrapper");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Topbar>(2);
            __builder.CloseComponent();
            // Whitespace frames like this keep the line breaks between sibling elements as text
            // nodes; dropping them can change spacing between inline content.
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
            // Matched by parameter name: the breadcrumb shows Sortable List under Plugins.
            __builder.AddComponentParameter(12, "Title", "Sortable List");
            __builder.AddComponentParameter(13, "SubTitle", "Plugins");
            __builder.CloseComponent();
            __builder.AddMarkupContent(14, "\r\n\r\n            ");
            // Emits the first row as one raw HTML frame holding two half-width cards. The left
            // list nests nested-sortable groups three deep: Development Phase holds Frontend
            // Implementation and Backend API Setup, and Backend API Setup holds Authentication
            // Module and Database Schema. The right list uses nested-sortable-handle instead, and
            // each item opens with a sort-handle icon. Items are also tagged by depth: Project
            // Alpha is nested-1, its four phases are nested-2, and the four modules under
            // Development Phase are nested-3.
            __builder.AddMarkupContent(15, "<div class=\"row\"><div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Sortables List</h4></div>\r\n                        \r\n                        <div class=\"card-body\"><p class=\"text-muted\">\r\n                                Use\r\n                                <code>nested-sortable</code>\r\n                                classes on the\r\n                                <code>list-group</code>\r\n                                element to enable drag-and-drop sorting of hierarchical task items.\r\n                            </p>\r\n                            <div class=\"list-group fw-medium nested-sortable\"><div class=\"list-group-item\">Design Phase</div>\r\n                                <div class=\"list-group-item\">\r\n                                    Development Phase\r\n                                    <div class=\"list-group nested-sortable\"><div class=\"list-group-item\">Frontend Implementation</div>\r\n                                        <div class=\"list-group-item\">\r\n                                            Backend API Setup\r\n                                            <div class=\"list-group nested-sortable\"><div class=\"list-group-item\">Authentication Module</div>\r\n                                                <div class=\"list-group-item\">Database Schema</div></div></div></div></div>\r\n                                <div class=\"list-group-item\">\r\n                                    Testing Phase\r\n                                    <div class=\"list-group nested-sortable\"><div class=\"list-group-item\">Unit Tests</div>\r\n                                        <div class=\"list-group-item\">Integration Tests</div></div></div></div></div></div></div>\r\n                \r\n                <div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Sortables List with Handle</h4></div>\r\n                        \r\n                        <div class=\"card-body\"><p class=\"text-muted\">\r\n                                Use\r\n                                <code>nested-sortable-handle</code>\r\n                                class to list-group class to set a nested list with sortable items.\r\n                            </p>\r\n                            <div class=\"list-group fw-medium nested-sortable-handle\"><div class=\"list-group-item nested-1\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                    Project Alpha\r\n                                    <div class=\"list-group nested-sortable-handle\"><div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                            Design Phase\r\n                                        </div>\r\n                                        <div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                            Development Phase\r\n                                            <div class=\"list-group nested-sortable-handle\"><div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                                    Frontend Module\r\n                                                </div>\r\n                                                <div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                                    Backend Module\r\n                                                </div>\r\n                                                <div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                                    API Integration\r\n                                                </div>\r\n                                                <div class=\"list-group-item nested-3\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                                    Unit Testing\r\n                                                </div></div></div>\r\n                                        <div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                            QA Review\r\n                                        </div>\r\n                                        <div class=\"list-group-item nested-2\"><i class=\"ti ti-grip-horizontal align-middle sort-handle\"></i>\r\n                                            Deployment\r\n                                        </div></div></div></div></div></div></div></div>\r\n            \r\n            ");
            // Emits a second row with one half-width card, kept separate from the first block as
            // its own frame with the next sequence number. Here the outer list-group carries
            // border-dashed but not nested-sortable. Only the three inner lists under Tasks,
            // Milestones and Teams have that class, each with three icon-led items below an avatar
            // heading.
            __builder.AddMarkupContent(16, "<div class=\"row\"><div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Sortable with Icons</h4></div>\r\n                        \r\n                        <div class=\"card-body\"><p class=\"text-muted\">\r\n                                Use\r\n                                <code>nested-sortable</code>\r\n                                class to list-group class to set a nested list with sortable items where icons are given\r\n                                within list-group-item.\r\n                            </p>\r\n                            <div class=\"list-group border-dashed\"><div class=\"list-group-item\"><div class=\"d-flex align-items-center gap-2 mb-2\"><div class=\"avatar-xs flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-layout-kanban fs-sm text-primary\"></i></span></div>\r\n                                        <div><h5 class=\"mb-0\">Tasks</h5></div></div>\r\n                                    <div class=\"list-group nested-sortable border-0\"><div class=\"list-group-item\"><i class=\"ti ti-list-check fs-sm me-2 text-muted\"></i>\r\n                                            To Do\r\n                                        </div>\r\n                                        <div class=\"list-group-item\"><i class=\"ti ti-info-circle fs-sm me-2 text-muted\"></i>\r\n                                            In Progress\r\n                                        </div>\r\n                                        <div class=\"list-group-item\"><i class=\"ti ti-circle-check fs-sm me-2 text-muted\"></i>\r\n                                            Completed\r\n                                        </div></div></div>\r\n                                <div class=\"list-group-item\"><div class=\"d-flex align-items-center gap-2 mb-2\"><div class=\"avatar-xs flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-flag fs-sm text-primary\"></i></span></div>\r\n                                        <div><h5 class=\"mb-0\">Milestones</h5></div></div>\r\n                                    <div class=\"list-group nested-sortable border-0\"><div class=\"list-group-item\"><i class=\"ti ti-flag fs-sm me-2 text-muted\"></i>\r\n                                            Project Kickoff\r\n                                        </div>\r\n                                        <div class=\"list-group-item\"><i class=\"ti ti-flag fs-sm me-2 text-muted\"></i>\r\n                                            Phase 1 Completion\r\n                                        </div>\r\n                                        <div class=\"list-group-item\"><i class=\"ti ti-flag fs-sm me-2 text-muted\"></i>\r\n                                            Final Delivery\r\n                                        </div></div></div>\r\n                                <div class=\"list-group-item\"><div class=\"d-flex align-items-center gap-2 mb-2\"><div class=\"avatar-xs flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-users fs-sm text-primary\"></i></span></div>\r\n                                        <div><h5 class=\"mb-0\">Teams</h5></div></div>\r\n                                    <div class=\"list-group nested-sortable border-0\"><div class=\"list-group-item\"><i class=\"ti ti-user fs-sm me-2 text-muted\"></i>\r\n                                            Development Team\r\n                                        </div>\r\n                                        <div class=\"list-group-item\"><i class=\"ti ti-user fs-sm me-2 text-muted\"></i>\r\n                                            Design Team\r\n                                        </div>\r\n                                        <div class=\"list-group-item\"><i class=\"ti ti-user fs-sm me-2 text-muted\"></i>\r\n                                            QA Team\r\n                                        </div></div></div></div></div></div></div></div>");
            // Closes container-fluid, so the Footer that follows becomes a child of content-page
            // rather than of the content container.
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n\r\n        ");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Footer>(18);
            __builder.CloseComponent();
            // Closes content-page; the next call closes the wrapper.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(19, "\r\n\r\n\r\n");
            // Rendered after the wrapper closes, so it is the wrapper's sibling at the component's
            // top level rather than part of the page layout.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Customizer>(20);
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Runs after every render, but the body only acts when firstRender is true, which happens
        /// once per instance. Interop is placed here because the markup must already be in the
        /// browser DOM before any script looks for it.
        /// </summary>
        protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
              #pragma warning disable BL0006
                // The module path and the first function name say nestable rather than sortable;
                // searches for the script should use those names. The import is awaited, so the
                // module has finished loading before the calls below run.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/pages/plugins-nestable.js");
              #pragma warning restore BL0006
               // Each call resolves its name on the global scope through JsRuntime rather than
               // through _module. The awaits run them strictly in sequence, and an exception from
               // one stops the rest.
               await JsRuntime.InvokeVoidAsync("loadPluginsNestable");
               await JsRuntime.InvokeVoidAsync("loadConfig");
               await JsRuntime.InvokeVoidAsync("loadApps");
            }

        }

        #nullable restore
        /// <summary>
        /// Filled by the framework's injection before lifecycle methods run, so it is available by
        /// the time OnAfterRenderAsync calls it.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; }

        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// Created once and shared by every instance; InteractiveServer keeps the component on
            /// the server with a live connection, over which the interop calls above are sent.
            /// </summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl { get; } = global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
