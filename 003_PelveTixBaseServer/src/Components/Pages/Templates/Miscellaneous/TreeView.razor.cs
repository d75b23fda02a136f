/*
 * Serves a routed page that shows six tree widgets, arranged as cards in two columns. The first
 * two trees are written out as nested lists in the markup. The other four are empty containers
 * that only the page script can fill. BuildRenderTree puts a breadcrumb and the fixed markup
 * inside a container div. After the first interactive render, OnAfterRenderAsync imports the tree
 * script and calls the page setup, followed by the two shared setup functions. The private nested
 * attribute fixes the page to interactive server rendering, which the after-render interop needs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;


namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous;

[Route("/blazor/templates/misc-tree-view")]
[TreeView.__PrivateComponentRenderModeAttribute]
public class TreeView : ComponentBase
{
    /// <summary>
    /// Assigned by the injector before lifecycle methods run, so it is available without a null
    /// check when OnAfterRenderAsync uses it.
    /// </summary>
    [Inject] 
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Set once the first-render import resolves. Until then it is null.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Containers jstree-1 and jstree-2 hold nested ul/li trees whose data-jstree attributes carry
    /// per-node JSON options: selected, opened, disabled, type and icon. jstree-3 to jstree-6 are
    /// empty divs, so their content must be built client-side. The single-quoted attribute values
    /// are needed because the JSON inside uses double quotes.
    /// </summary>
    private const string PageMarkup = "<div class=\"row\"><div class=\"col-md-6\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Basic Treeview</h4></div>\r\n                <div class=\"card-body\"><div id=\"jstree-1\"><ul><li>\r\n                                Dashboard\r\n                                <ul><li data-jstree='{ \"selected\": true }'><a href=\"javascript:;\">Overview</a></li>\r\n                                    <li>Analytics</li>\r\n                                    <li data-jstree='{ \"opened\": true }'>\r\n                                        Reports\r\n                                        <ul><li data-jstree='{ \"disabled\": true }'>Archived Report</li>\r\n                                            <li data-jstree='{ \"type\": \"file\" }'>Current Report</li></ul></li>\r\n                                    <li>Settings</li></ul></li>\r\n\r\n                            <li>\r\n                                Users\r\n                                <ul><li>New Users</li>\r\n                                    <li>Active Users</li>\r\n                                    <li>Banned Users</li>\r\n                                    <li data-jstree='{ \"opened\": true }'>\r\n                                        Teams\r\n                                        <ul><li>Admin Team</li>\r\n                                            <li>Marketing Team</li></ul></li></ul></li>\r\n\r\n                            <li>\r\n                                Files\r\n                                <ul><li>Documents</li>\r\n                                    <li>Images</li>\r\n                                    <li>Audio</li>\r\n                                    <li>Videos</li>\r\n                                    <li>Archives</li></ul></li>\r\n\r\n                            <li>\r\n                                Settings\r\n                                <ul><li>System Settings</li>\r\n                                    <li>Security</li>\r\n                                    <li>Languages</li></ul></li>\r\n\r\n                            <li data-jstree='{ \"type\": \"link\" }'><a href=\"https://www.example.com\" target=\"_blank\">External Resource</a></li></ul></div></div></div>\r\n\r\n            <div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Custom Icons & Clickable Nodes</h4></div>\r\n\r\n                <div class=\"card-body\"><div id=\"jstree-2\"><ul><li>\r\n                                Main Category\r\n                                <ul><li data-jstree='{ \"selected\" : true, \"icon\": \"ti ti-star text-primary fs-lg\" }'><a href=\"javascript:;\"> Favorite Item </a></li>\r\n                                    <li data-jstree='{ \"icon\" : \"ti ti-file-text text-success fs-lg\" }'>\r\n                                        Documentation Files\r\n                                    </li>\r\n                                    <li data-jstree='{ \"opened\" : true, \"icon\" : \"ti ti-folder-open text-warning fs-lg\" }'>\r\n                                        Project Resources\r\n                                        <ul><li data-jstree='{ \"disabled\" : true, \"icon\": \"ti ti-ban text-muted fs-lg\" }'>\r\n                                                Restricted Access\r\n                                            </li>\r\n                                            <li data-jstree='{ \"type\" : \"file\", \"icon\": \"ti ti-file fs-lg\" }'>\r\n                                                Final Report.pdf\r\n                                            </li></ul></li>\r\n                                    <li data-jstree='{ \"icon\" : \"ti ti-user text-danger fs-lg\" }'>\r\n                                        Team Member Info\r\n                                    </li></ul></li>\r\n                            <li data-jstree='{ \"type\" : \"link\", \"icon\": \"ti ti-link text-info\" }'><a href=\"https://wrapbootstrap.com/theme/inspinia-multipurpose-admin-dashboard-template-WB0R5L90S?ref=inspinia\">\r\n                                    Buy <span class=\"text-danger fw-semibold fst-italic\">INSPINIA</span> - Click\r\n                                    here</a></li></ul></div></div></div>\r\n\r\n            <div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Checkable Tree</h4></div>\r\n\r\n                <div class=\"card-body\"><div><div id=\"jstree-3\"></div></div></div></div></div> \r\n\r\n        <div class=\"col-md-6\"><div class=\"card\"><div class=\"card-header d-block\"><h4 class=\"card-title mb-1\">Context Menu</h4>\r\n                    <p class=\"text-muted mb-0\">Right-click on any tree item to access options like create, rename, edit,\r\n                        copy, cut, and more.</p></div>\r\n                <div class=\"card-body\"><div><div id=\"jstree-4\"></div></div></div></div>\r\n\r\n            <div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Drag & Drop</h4></div>\r\n\r\n                <div class=\"card-body\"><div id=\"jstree-5\"></div></div></div>\r\n\r\n            <div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Ajax Data</h4></div>\r\n\r\n                <div class=\"card-body\"><div id=\"jstree-6\"></div></div></div></div></div>";

    /// <summary>
    /// Emits a fixed-shape tree of one element, one component and two markup frames. Because
    /// nothing varies between renders, the diff after the first render finds no changes.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        // The breadcrumb title here is spelled as one word, unlike the route, which uses a hyphen.
        builder.AddComponentParameter(3, "Title", "Treeview");
        builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Inserted without HTML encoding. The data-jstree JSON and the inline anchors reach the
        // browser exactly as written in the constant.
        builder.AddMarkupContent(6, PageMarkup);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs the setup only on the first render. Reinitialising the trees on every rerender
        // would call the setup functions again on elements that were already set up.
        if (firstRender)
        {
            // The import must finish before the setup calls, because those calls rely on the
            // browser side of the page being loaded. Its result is kept in _module.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-treeview.js");
            // Invoked through JsRuntime, so the name is resolved on the global scope. Each await
            // completes before the next call starts, and an exception in any call stops the
            // remaining ones.
            await JsRuntime.InvokeVoidAsync("loadMiscTreeview");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
    
    // Workaround to make this page InteractiveServer
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    private sealed class __PrivateComponentRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the built-in interactive server mode. Applied on TreeView, this makes the
        /// component run on the server over a live connection, where OnAfterRenderAsync and interop
        /// are available.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
