/*
 * Renders a fixed pin board page of eight colored note cards under a breadcrumb header. It holds
 * no state and has no C# event handlers. BuildRenderTree emits one outer container that holds a
 * PageBreadcrumb component and a single block of raw markup, which Blazor diffs as one unit, so no
 * single note can change on its own. After the first interactive render, OnAfterRenderAsync calls
 * two global JavaScript functions in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.Authorization;
using static Microsoft.AspNetCore.Components.Web.RenderMode;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
namespace PelveTix.Base.Server.Components.Pages.Templates.OtherApps;
/// <summary>
/// Registers this path as a routable page with no route parameters.
/// </summary>
[Route("/blazor/templates/pin-board")]
[PinBoard.InteractiveServerRenderModeAttribute]
public class PinBoard : ComponentBase
{
    /// <summary>
    /// Sequence numbers 0 to 6 are literal constants tied to each call; the diff pairs frames by
    /// them, so numbers computed at run time would mismatch frames between renders.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "container-fluid");
        __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
        // The casts to object select the untyped overload; Title and SubTitle must match
        // PageBreadcrumb's parameter names to be applied.
        __builder.AddComponentParameter(3, "Title", (object)("Pin Board"));
        __builder.AddComponentParameter(4, "SubTitle", (object)("Apps"));
        __builder.CloseComponent();
        __builder.AddMarkupContent(5, "\r\n\r\n    ");
        // The whole notes grid is one unencoded markup string. Each delete link's data-dismissible
        // value repeats its own card's id, #pin-1 through #pin-8. No C# handler is attached to
        // those links or to Add New, so anything a click does happens outside this component.
        __builder.AddMarkupContent(6, @"<div class=""row""><div class=""col-12""><div class=""card bg-transparent""><div class=""card-header justify-content-between""><h5 class=""card-title"">Manage Your Notes</h5>
                    <a href=""#!"" class=""btn btn-success rounded-pill"">Add New</a></div> 

                <div class=""card-body""><div class=""pin-board d-flex flex-wrap""><div class=""pin-board-item bg-primary-subtle"" id=""pin-1""><p class=""text-end fs-10"">14:22:07 08-04-2025</p>
                            <h4 class=""fs-md"">Client feedback summary</h4>
                            <p>Positive response on UI, requested dark mode toggle and faster load times.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-1""><i class=""ti ti-trash""></i></a></div>

                        <div class=""pin-board-item bg-danger-subtle"" id=""pin-2""><p class=""text-end fs-10"">17:09:33 05-04-2025</p>
                            <h4 class=""fs-md"">Blog content ideas</h4>
                            <p>Write about upcoming trends in web design and practical CSS tips.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-2""><i class=""ti ti-trash""></i></a></div>

                        <div class=""pin-board-item bg-warning-subtle"" id=""pin-3""><p class=""text-end fs-10"">10:55:10 02-04-2025</p>
                            <h4 class=""fs-md"">Code optimization checklist</h4>
                            <p>Refactor JS functions, minimize DOM manipulation, and lazy load assets.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-3""><i class=""ti ti-trash""></i></a></div>

                        <div class=""pin-board-item bg-info-subtle"" id=""pin-4""><p class=""text-end fs-10"">09:30:44 30-03-2025</p>
                            <h4 class=""fs-md"">Newsletter draft</h4>
                            <p>Focus on April's product update, new feature highlights, and tutorials.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-4""><i class=""ti ti-trash""></i></a></div>

                        <div class=""pin-board-item bg-dark-subtle"" id=""pin-5""><p class=""text-end fs-10"">16:47:25 28-03-2025</p>
                            <h4 class=""fs-md"">Bug report log</h4>
                            <p>Users reporting login timeout issues on mobile—investigate session handling.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-5""><i class=""ti ti-trash""></i></a></div>

                        <div class=""pin-board-item bg-light-subtle"" id=""pin-6""><p class=""text-end fs-10"">11:18:03 26-03-2025</p>
                            <h4 class=""fs-md"">Design review notes</h4>
                            <p>Refine hero section spacing and use softer gradients for cards background.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-6""><i class=""ti ti-trash""></i></a></div>

                        <div class=""pin-board-item bg-purple-subtle"" id=""pin-7""><p class=""text-end fs-10"">11:18:03 26-03-2025</p>
                            <h4 class=""fs-md"">Design review notes</h4>
                            <p>Refine hero section spacing and use softer gradients for cards background.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-7""><i class=""ti ti-trash""></i></a></div>

                        <div class=""pin-board-item bg-success-subtle"" id=""pin-8""><p class=""text-end fs-10"">08:45:12 10-04-2025</p>
                            <h4 class=""fs-md"">Team meeting recap</h4>
                            <p>Discussed key milestones, delegated tasks, and set deadlines for the next sprint.</p>
                            <a href=""#"" class=""pin-board-delete fs-lg"" data-dismissible=""#pin-8""><i class=""ti ti-trash""></i></a></div></div></div></div></div></div>");
        // Closes the container opened first; every OpenElement needs a matching CloseElement in
        // nesting order.
        __builder.CloseElement();
    }
    #region From OnAfterRenderAsync
    /// <summary>
    /// Runs after every render; the firstRender check limits the script calls to the first one,
    /// since after-render hooks do not run during prerendering, when interop calls would throw.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // loadApps is only invoked after loadConfig completes; if loadConfig throws, the
            // exception leaves the method and loadApps never runs.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
    #endregion
    #region Additional Property
    /// <summary>
    /// Set by property injection before any lifecycle method runs, replacing the null initializer.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; } = null;
    #endregion

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the InteractiveServer value imported through the static RenderMode using.
        /// </summary>
        public override IComponentRenderMode Mode => InteractiveServer;
    }
}
