/*
 * Serves a fixed email-inbox screen. The render tree wraps a breadcrumb component and one large
 * block of prewritten HTML in a fluid container, and none of it depends on component state. Once
 * the page runs interactively, the first after-render pass imports a browser script module,
 * attaches a select-all checkbox handler to the markup already on the page, and then calls three
 * browser-side setup functions in turn. The only state the class keeps is the imported module
 * reference and the injected JS runtime. The script steps have to follow rendering, because they
 * look up elements by id and class inside the markup built here.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Email;

/// <summary>
/// Registers the component as a routable page at this absolute path. The relative links inside the
/// markup, such as the compose and details anchors, resolve against the document's base URI rather
/// than against this route. Changing the route therefore does not move those link targets with it.
/// </summary>
[Route("/blazor/templates/email")]
[Index.InteractiveServerRenderMode]
public class Index : ComponentBase
{
    /// <summary>
    /// Holds the module reference returned by the dynamic import in OnAfterRenderAsync. It stays
    /// null until the first interactive render has finished that import, and no other place in this
    /// class assigns it. Any new code that reads it must allow for null before that point, and
    /// after an import that threw.
    /// </summary>
    private IJSObjectReference? _module;
    /// <summary>
    /// Blazor's property injection fills this when the component is created, before any lifecycle
    /// method runs. The default! initializer only stops the nullable checker from warning. Calls
    /// through it need a live interactive connection to the browser, which is why every use is in
    /// OnAfterRenderAsync and none is in BuildRenderTree.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Builds the whole visible page by hand, with no Razor markup. It adds a div with a container
    /// class, a breadcrumb child component with two string parameters, a short whitespace frame,
    /// and the inbox HTML as a single markup frame. The method has no branches and reads no fields,
    /// so every render produces the same frames with the same values. Blazor's diff therefore finds
    /// nothing in this tree to change on a re-render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 through 6 are fixed literals, as Blazor's diff expects. It matches
        // frames between renders by these numbers, so each call site keeps the same number every
        // time and the numbers rise in source order. A frame added here needs its own unused
        // literal, not a number computed at run time.
        builder.OpenElement(0, "div");
        // The attribute has to be added right after OpenElement and before any child frame. The
        // builder throws if an attribute follows child content of the element.
        builder.AddAttribute(1, "class", "container-fluid");
        // Opens the breadcrumb as a child component inside the container div; the generic argument
        // picks the component type. Its output appears before the inbox markup because frames
        // render in the order they are added.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Component parameters are passed by name as strings, so "Title" and "SubTitle" must match
        // parameter properties on the breadcrumb. Blazor reports a name with no matching parameter
        // at run time, not at compile time.
        builder.AddComponentParameter(3, "Title", "Email");
        // Passes the second breadcrumb value under the same by-name rule. Both values are constant
        // strings, so the breadcrumb receives the same parameters on every render.
        builder.AddComponentParameter(4, "SubTitle", "Apps");
        // Ends the breadcrumb component frame, so the frames that follow become its siblings
        // inside the div rather than its child content.
        builder.CloseComponent();
        // Adds the line breaks and indentation that sit between the breadcrumb and the inbox in
        // the emitted HTML. It is raw markup and only changes layout where whitespace between
        // inline content is visible.
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // Inserts the whole inbox as one raw HTML frame; it is not parsed into separate Blazor
        // frames and is not escaped. Because the string is a constant, the diff finds it equal on
        // every render and leaves those DOM nodes alone. Changes that script makes inside them,
        // such as ticked checkboxes, therefore survive re-renders. In return, C# cannot bind
        // events or values to any element inside this frame, so all behavior there comes from the
        // script calls in OnAfterRenderAsync.
        builder.AddMarkupContent(6, EmailAppMarkup);
        // Closes the container div opened by the first frame. Each OpenElement and OpenComponent
        // in this method is paired with its close, which the builder needs to produce a
        // well-formed tree.
        builder.CloseElement();
    }

    /// <summary>
    /// Runs the browser-side setup after Blazor has placed the markup in the DOM. Under the
    /// interactive server render mode this method runs only once the connection is live, not during
    /// server prerendering, so JS interop is available here. Each call is awaited in turn. If one
    /// throws, the later calls in the block are skipped, and the unhandled exception ends the
    /// interactive session.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only on the first render of this component instance, so the import,
        // the listener and the three setup calls run once per instance. Without this check, each
        // re-render would attach another change listener to the same select-all box. Each toggle
        // would then loop over the rows once per attached listener.
        if (firstRender)
        {
            // The JS interop "import" identifier performs a dynamic ES module import of the given
            // path and returns a reference to the loaded module. Awaiting it means the module's
            // top-level code has finished before the next calls start. The path is absolute from
            // the site root, so it does not depend on the current route. If the file cannot be
            // fetched or parsed, the call throws and nothing after it in this block runs.
            var module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            // The await completes before this assignment, so the field is set only after the
            // import has succeeded. If the import throws, the field stays null.
            _module = module;
            // Runs a script string through the global eval function. The script finds the
            // select-all box by id and adds a change listener to it. On each change, the listener
            // queries every row checkbox by class and copies the header box's checked value onto
            // each one. For example, ticking the header with the sixteen rows in this markup
            // checks all sixteen, and unticking clears them. Because the query runs on every
            // change, rows added later are included. The link is one way: ticking a row never
            // changes the header. If no element has that id, addEventListener is called on null
            // and throws.
            await JsRuntime.InvokeVoidAsync("eval", @"
                document.getElementById('select-all-email').addEventListener('change', function () {
                    const checkboxes = document.querySelectorAll('.email-item-check');
                    checkboxes.forEach(checkbox => {
                        checkbox.checked = this.checked;
                    });
                });
            ");
            // Calls a function named loadCustomTable, resolved from the browser's global scope
            // rather than through the imported module reference. It works only if a script has
            // already put that function on window. It runs after the awaited import, so any global
            // the module defines while loading is in place by now. If the function is missing, the
            // call throws a JSException and the two calls after it are skipped.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            // Runs after loadCustomTable has returned and before loadApps, an order the awaits
            // enforce. It is resolved from the global scope in the same way, takes no arguments,
            // and any return value is discarded.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Last of the three setup calls. It is reached only when the import, the listener and
            // both earlier calls have completed without throwing. Like the others, it runs once
            // per component instance because of the firstRender check.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Supplies the render mode through an attribute, which is how a component written as a plain
    /// C# class, with no Razor directive, opts into interactive server rendering. Because the
    /// attribute class is nested and private, the class-level annotation above has to name it
    /// through Index. If this is removed and no render mode is set for the page another way, the
    /// page renders statically. OnAfterRenderAsync then never runs, and none of the script setup
    /// happens.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the framework's shared InteractiveServer mode. Under it the component runs on
        /// the server and sends UI updates to the browser over a live connection. The framework
        /// reads this property when it decides how to render the component; the attribute adds no
        /// other members.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }

    /// <summary>
    /// Holds the inbox HTML as a C# raw string literal, so its quotes need no escaping. The closing
    /// quotes sit at column zero, so no leading whitespace is stripped from the content lines. Some
    /// names inside are tied to other code. The select-all box's id and the row checkboxes' class
    /// are what the eval script looks up. The sidebar's id matches the data-bs-target of the
    /// small-screen menu button. Rename both sides together. Every row, count and badge is literal
    /// text; the 21 and 9 badges are not derived from the sixteen rows.
    /// </summary>
    private const string EmailAppMarkup = """
<div class="outlook-box email-app"><div class="offcanvas-lg offcanvas-start outlook-left-menu outlook-left-menu-sm" tabindex="-1" id="emailSidebaroffcanvas"><div class="card h-100 mb-0 rounded-end-0" data-simplebar><div class="card-body"><a href="email-compose" class="btn btn-danger fw-medium w-100">Compose</a>

                    <div class="list-group list-group-flush list-custom mt-3"><a href="email" class="list-group-item list-group-item-action active"><i class="ti ti-inbox me-1 opacity-75 fs-lg align-middle"></i>
                            <span class="align-middle">Inbox</span>
                            <span class="badge align-middle bg-danger-subtle fs-xxs text-danger float-end">21</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-send align-middle me-1 opacity-75 fs-lg"></i>
                            <span class="align-middle">Sent</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-star align-middle me-1 opacity-75 fs-lg"></i>
                            <span class="align-middle">Starred</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-clock align-middle me-1 opacity-75 fs-lg"></i>
                            <span class="align-middle">Scheduled</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-pencil align-middle me-1 opacity-75 fs-lg"></i>
                            <span class="align-middle">Drafts</span>
                            <span class="badge align-middle bg-purple-subtle text-purple fs-xxs float-end">9</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-alert-circle align-middle me-1 opacity-75 fs-lg"></i>
                            <span class="align-middle">Important</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-ban me-1 align-middle opacity-75 fs-lg"></i>
                            <span class="align-middle">Spam</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-trash me-1 align-middle opacity-75 fs-lg"></i>
                            <span class="align-middle">Trash</span></a>

                        <div class="list-group-item mt-2"><span class="align-middle">Labels</span></div>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-chart-donut-filled me-1 align-middle fs-sm text-primary"></i>
                            <span class="align-middle">Business</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-chart-donut-filled me-1 align-middle fs-sm text-purple"></i>
                            <span class="align-middle">Personal</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-chart-donut-filled me-1 align-middle fs-sm text-info"></i>
                            <span class="align-middle">Friends</span></a>

                        <a href="javascript: void(0);" class="list-group-item list-group-item-action"><i class="ti ti-chart-donut-filled me-1 align-middle fs-sm text-warning"></i>
                            <span class="align-middle">Family</span></a></div></div> 

                <div class="position-absolute bottom-0 start-0 w-100 overflow-hidden" style="pointer-events: none;"><svg viewBox="0 0 600 560" preserveAspectRatio="xMinYMax meet" width="100%" height="100%" fill="none" xmlns="http://www.w3.org/2000/svg" style="opacity: 0.05;"><circle cx="50" cy="480" r="40" fill="#FF4C3E"></circle>

                        
                        <path d="M140 440 C130 470, 100 470, 90 440 S50 410, 40 440" stroke="#089df1" stroke-width="2" fill="none"></path>

                        
                        <path d="M100 360 L50 410 L0 360 Z" fill="#f9bf59"></path>

                        
                        <ellipse cx="80" cy="280" rx="30" ry="50" fill="#7b70ef"></ellipse>

                        
                        <path d="M140 240 Q130 260 110 250 Q90 240 100 220 Q110 200 130 210 Q150 220 140 240 Z" fill="#089df1"></path>

                        
                        <path d="M130 150 C140 170, 110 180, 90 170 C70 160, 60 140, 80 120 C100 100, 120 110, 130 150 Z" fill="#f7577e"></path>

                        
                        <path d="M220 480 L212 460 H190 L208 445 L200 425 L220 437 L240 425 L232 445 L250 460 H228 Z" fill="#7b70ef"></path>

                        
                        <path d="M310 460 C300 470, 290 450, 300 440 C310 430, 330 430, 340 440 C350 450, 350 470, 340 480" stroke="#089df1" stroke-width="2" fill="none"></path>

                        
                        <path d="M280 360 L270 350 L280 330 L300 330 L310 350 Z" fill="#f7577e"></path>

                        
                        <circle cx="140" cy="310" r="20" stroke="#089df1" stroke-width="3" fill="none"></circle></svg></div></div></div>

        <div data-table data-table-rows-per-page="15" class="card h-100 mb-0 rounded-start-0 flex-grow-1 border-start-0"><div class="card-header d-lg-none d-flex gap-2"><button class="btn btn-default btn-icon" type="button" data-bs-toggle="offcanvas" data-bs-target="#emailSidebaroffcanvas" aria-controls="emailSidebaroffcanvas"><i class="ti ti-menu-2 fs-lg"></i></button>

                <div class="app-search"><input type="text" class="form-control" placeholder="Search mails...">
                    <i data-lucide="search" class="app-search-icon text-muted"></i></div></div>

            <div class="card-header card-bg justify-content-between"><div class="d-flex flex-wrap align-items-center gap-1"><input class="form-check-input form-check-input-light fs-14 mt-0 me-3" type="checkbox" id="select-all-email">

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Delete"><i class="ti ti-trash fs-lg"></i></button>

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Mark as Read"><i class="ti ti-mail-opened fs-lg"></i></button>

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Tag"><i class="ti ti-tag fs-lg"></i></button>

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Archive"><i class="ti ti-archive fs-lg"></i></button>

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Move to Folder"><i class="ti ti-folder fs-lg"></i></button>

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Forward"><i class="ti ti-arrow-forward-up fs-lg"></i></button>

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Snooze"><i class="ti ti-clock-pause fs-lg"></i></button>

                    
                    <button type="button" class="btn btn-default btn-icon btn-sm" data-bs-toggle="tooltip" title="Mark as Important"><i class="ti ti-alert-circle fs-lg"></i></button></div>

                <div class="app-search d-none d-lg-inline-flex"><input data-table-search type="text" class="form-control" placeholder="Search mails...">
                    <i data-lucide="search" class="app-search-icon text-muted"></i></div></div>

            <div class="card-body p-0" style="height: calc(100% - 100px);" data-simplebar data-simplebar-md><div class="table-responsive"><table class="table table-hover table-select mb-0"><tbody><tr class="position-relative"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">

                                        <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>

                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">
                                            Amanda Reyes
                                        </h5></div></td>

                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Design Review & Feedback
                                    </a>
                                    <span class="d-xl-inline-block d-none">
                                        —
                                    </span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        I’ve reviewed the updated UI mockups. Great work overall—just a few...
                                    </span></td>

                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">3</span></div></td>

                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 20, 10:12 AM</p></td></tr>

                            <tr class="position-relative"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">George Thomas</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Request for Meeting
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Are you available for a quick sync-up this week regarding the roadmap?
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">1</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 19, 4:45 PM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-primary rounded-circle">
                                                L
                                            </span></div>
                                        <h5 class="fs-base mb-0 fw-medium">Lucas Martin</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Q2 Marketing Strategy
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Here's the proposed outline for our Q2 campaign and goals...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">2</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 19, 11:30 AM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">Sophia Lee</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Final Invoice Attached
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Attached is the invoice for the April sprint deliverables. Let me know...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">1</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 18, 6:05 PM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-danger fw-bold rounded-circle">
                                                D
                                            </span></div>
                                        <h5 class="fs-base mb-0 fw-medium">Daniel Kim</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Team Offsite Agenda
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Here’s a rough outline for the team offsite activities next month...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">0</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 18, 1:20 PM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title bg-purple-subtle text-purple fw-bold rounded-circle">
                                                C
                                            </span></div>
                                        <h5 class="fs-base mb-0 fw-medium">Chloe Bennett</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Welcome to the Project!
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Excited to have you on board. Let’s have a quick intro call tomorrow...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">0</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 17, 9:18 AM</p></td></tr>

                            <tr class="position-relative"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">James Carter</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Meeting Follow-up Notes
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Thanks for the insights today. Please find the summary and action points...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">1</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 17, 2:45 PM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">Sophia Allen</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Project Files Delivered
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        The final batch of designs and documentation has been uploaded to the drive...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">2</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 16, 11:05 AM</p></td></tr>

                            <tr class="position-relative"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">Michael Chen</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Re: Budget Estimate
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        The budget looks good overall, but we might need to adjust the Q3 allocations...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">1</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 15, 6:28 PM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-dark fw-bold rounded-circle">
                                                E
                                            </span></div>
                                        <h5 class="fs-base mb-0 fw-medium">Emma Watson</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Collaboration Opportunity
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        I’d love to chat about a possible partnership on our upcoming launch event...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">0</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 14, 3:59 PM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">Daniel White</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Reschedule Request
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Can we move our call to Friday afternoon instead? Something urgent came up...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">0</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 13, 10:20 AM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">James Walker</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Monthly Report Submission
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Please find the attached monthly performance report for your review...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">1</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 16, 11:42 AM</p></td></tr>

                            <tr class="position-relative"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><div class="avatar-xs"><span class="avatar-title text-bg-warning fw-bold rounded-circle">
                                                E
                                            </span></div>
                                        <h5 class="fs-base mb-0 fw-medium">Emma Johnson</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Design Assets Update
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        I’ve uploaded the latest illustrations and icons to the shared folder...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">0</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 16, 8:09 AM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-warning fs-xl"><i class="ti ti-star-filled"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">Noah Patel</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Updated Meeting Schedule
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Please review the adjusted times for next week's client meetings...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">2</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 15, 4:55 PM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">Ava Thompson</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Client Feedback Notes
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Attached is the client feedback from last week’s demo session...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">1</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 15, 9:32 AM</p></td></tr>

                            <tr class="position-relative mark-as-read"><td class="ps-3" style="width: 1%;"><div class="d-flex gap-3"><input class="form-check-input form-check-input-light fs-14 position-relative z-2 mt-0 email-item-check" type="checkbox">
                                        <button class="btn p-0 text-muted fs-xl"><i class="ti ti-star"></i></button></div></td>
                                <td><div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-1.jpg" alt="user avatar" class="avatar-xs rounded-circle">
                                        <h5 class="fs-base mb-0 fw-medium">Liam Garcia</h5></div></td>
                                <td><a href="email-details" class="link-reset fs-base fw-medium stretched-link">
                                        Weekly Sync Meeting
                                    </a>
                                    <span class="d-xl-inline-block d-none">—</span>
                                    <span class="fs-base text-muted d-xl-inline-block d-none mb-0">
                                        Let’s discuss blockers and updates on the current sprints in our sync...
                                    </span></td>
                                <td style="width: 1%;"><div class="d-flex align-items-center gap-1 opacity-25"><i class="ti ti-paperclip"></i>
                                        <span class="fw-semibold">0</span></div></td>
                                <td><p class="fs-xs text-muted mb-0 text-end pe-2">Apr 14, 3:30 PM</p></td></tr></tbody></table></div> 

                <div class="d-flex align-items-center justify-content-center gap-2 p-3"><strong>Loading...</strong>
                    <div class="spinner-border spinner-border-sm text-danger" role="status" aria-hidden="true"></div></div></div></div></div>
""";
}
