/*
 * Renders a fixed project-details page at the route given on the class, building the whole tree in
 * C# through RenderTreeBuilder rather than from a Razor template. A breadcrumb component sits
 * above a two-column card row. The wide left column comes from one large HTML constant. The narrow
 * right column mixes a status dropdown, built from StatusOptions, with two more HTML constants for
 * the team list and the file list. All displayed data is hard-coded, and the component holds no
 * per-instance state and wires no event handlers. The nested render-mode attribute makes the page
 * interactive on the server, and after its first interactive render two global JavaScript
 * functions are called in turn.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Project;

/// <summary>
/// Details
/// </summary>
[Route("/blazor/templates/project-details")]
[PrivateComponentRenderMode]
public class Details : ComponentBase
{
    /// <summary>
    /// Feeds the status dropdown, one option per entry, in this order, after the fixed "Status"
    /// first option. The field is static, so every instance of the page reads the same array, and a
    /// change to it alters the dropdown everywhere. Entries are used both as the option value and
    /// as its visible text, so each string must read well to users. Two equal entries would give
    /// two identical options, and both would be marked selected if they matched SelectedStatus.
    /// </summary>
    private static readonly string[] StatusOptions = { "On Track", "Delayed", "At Risk", "Completed" };

    /// <summary>
    /// Preselects the option whose text equals this string, using C# string equality, which is
    /// ordinal and case-sensitive. With the current values, "On Track" matches the first array
    /// entry, so that option is selected. A value such as "on track" would match nothing. In that
    /// case no option carries the selected attribute and the browser shows the first option in the
    /// list, the "Status" option. Because this is a const, the choice is fixed at compile time and
    /// is the same for every render.
    /// </summary>
    private const string SelectedStatus = "On Track";

    /// <summary>
    /// JsRuntime
    /// </summary>
    [Inject]
    IJSRuntime? JsRuntime { get; set; }

    /// <summary>
    /// Called by the framework on each render. It produces the same frames every time because it
    /// reads only constants. With prerendering on, a static instance renders once while the server
    /// builds the initial HTML. A new interactive instance then renders again when the circuit
    /// connects. Nothing here calls StateHasChanged, and OnAfterRenderAsync does not trigger a
    /// render, so no further renders are requested. The sequence numbers passed to each call are
    /// literal and rise in source order. The diff uses them to match frames between renders, so
    /// they must stay fixed constants and not be computed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outermost element of the page. Every OpenElement below must be balanced by a
        // CloseElement in the correct nesting order, or the tree the renderer builds will not
        // match the intended HTML structure.
        builder.OpenElement(0, "div");
        // Attributes must be added straight after their OpenElement, before any child element,
        // text or markup. The builder throws if an attribute follows child content, so new
        // attributes belong next to the OpenElement they describe.
        builder.AddAttribute(1, "class", "container-fluid");

        // Renders the shared breadcrumb component as a child component, so its own rendering and
        // lifecycle are separate from this page's.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Parameter names are matched to the child's parameter properties at render time, not at
        // compile time. A misspelled name therefore compiles but makes rendering throw when the
        // component receives parameters.
        builder.AddComponentParameter(3, "Title", "Project Overview");
        builder.AddComponentParameter(4, "SubTitle", "Projects");
        // Ends the component frame. Its parameters must all be added before this call, because the
        // builder only accepts attribute frames directly after OpenComponent.
        builder.CloseComponent();

        // Centres a 10-of-12-column container on extra-extra-large screens using Bootstrap grid
        // classes. On smaller widths the column falls back to full width.
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "row justify-content-center");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "col-xxl-10");
        // The gutterless row lets the left card and the right card touch edge to edge. The left
        // card's rounded-start and the right card's rounded-end classes then make the pair read as
        // one card.
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "row g-0");

        // Inserts the left column as raw HTML. Blazor emits the string without encoding and
        // creates no element frames for its contents. As a result, the diff treats it as a single
        // block, and no Blazor event handlers or bindings can be attached inside it. Tabs and
        // other behaviour in this markup depend on client-side scripts acting on its data-
        // attributes.
        builder.AddMarkupContent(11, ProjectMarkup);

        // Three columns here plus the nine in ProjectMarkup fill the twelve-column row at the xl
        // breakpoint. Below xl, both columns stack at full width.
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-xl-3");
        builder.OpenElement(14, "div");
        // The rounded-0 rounded-end pair removes rounding on the left edge, where this card meets
        // the left card.
        builder.AddAttribute(15, "class", "card card-h-100 rounded-0 rounded-end");
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "card-body p-0");

        // First section of the right card: a heading plus the status dropdown. The dashed bottom
        // border separates it from the team list that follows.
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "p-3 border-bottom border-dashed");
        // The heading has no dynamic parts, so it is added as one markup frame rather than as an
        // element with text.
        builder.AddMarkupContent(20, "<h5 class=\"mb-2\">Status</h5>");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "app-search");
        // No value binding or change handler is attached to this select. A user's choice stays in
        // the browser, and the component never sees it.
        builder.OpenElement(23, "select");
        builder.AddAttribute(24, "class", "form-select form-control my-1 my-md-0");
        // Placeholder entry with no value attribute. Under HTML rules its value is its own text,
        // "Status". It is shown only when none of the following options carries selected.
        builder.OpenElement(25, "option");
        // Unlike AddMarkupContent, AddContent treats its argument as text and HTML-encodes it.
        // Status strings containing characters such as < or & therefore display literally.
        builder.AddContent(26, "Status");
        builder.CloseElement();
        // The loop reuses the same sequence numbers, 27 to 30, on every pass. That is the usual
        // pattern for loops in a render tree. With no @key set, options are matched between
        // renders by their position.
        foreach (var status in StatusOptions)
        {
            builder.OpenElement(27, "option");
            // For the current values, the comparison is true only on the first pass, for "On
            // Track". The other three options get no selected frame at all.
            if (status == SelectedStatus)
            {
                // A boolean true value makes Blazor render the attribute with no value, which is
                // how HTML marks a preselected option. A false value would omit the attribute.
                // Without the surrounding if, no frame at sequence 28 is added for options that do
                // not match.
                builder.AddAttribute(28, "selected", true);
            }
            // The value sent with the form and the text shown are the same string. Both come from
            // StatusOptions.
            builder.AddAttribute(29, "value", status);
            builder.AddContent(30, status);
            // Closes one option per pass. It must stay inside the loop, or later options would
            // nest inside the first one.
            builder.CloseElement();
        }
        // Closes the select. The icon added next is therefore a sibling of the select inside the
        // app-search wrapper, not a child of it.
        builder.CloseElement();
        // Blazor leaves this as an empty <i> element. The data-lucide attribute follows the Lucide
        // convention, where an icon script swaps the element for an SVG. Without that script the
        // element stays empty.
        builder.AddMarkupContent(31, "<i data-lucide=\"calendar-clock\" class=\"app-search-icon text-muted\"></i>");
        // Closes the app-search wrapper opened at sequence 21.
        builder.CloseElement();
        // Closes the status section opened at sequence 18, so the team list that follows becomes
        // its sibling rather than its child.
        builder.CloseElement();

        // The team list and the file list are added as two raw markup blocks. Both sit inside the
        // right card's body, below the status section, and appear in this order.
        builder.AddMarkupContent(32, TeamMembersMarkup);
        builder.AddMarkupContent(33, FilesMarkup);

        // The seven closes match, from the inside out, the opens at sequences 16, 14, 12, 9, 7, 5
        // and 0. These are the card body, the card, the right column, the gutterless row, the
        // centred column, the outer row and the container. Removing or adding one here shifts
        // every later element into the wrong parent.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Runs only on an interactive instance, after its render has reached the browser. It is not
    /// called during static prerendering, when JavaScript interop is not available. Because the
    /// markup is in the DOM by the time this runs, the invoked scripts can find the elements they
    /// work on.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only for this instance's first render. The guard keeps the two
        // scripts from running again on any later render of the same instance.
        if (firstRender)
        {
            // Calls a global JavaScript function by name with no arguments and ignores any return
            // value. If the function is not defined, or throws in the browser, the await throws a
            // JSException. That exception is not caught here, and for an interactive server
            // component an unhandled lifecycle exception ends the circuit. The null-forgiving
            // operator relies on injection having set the property before any lifecycle method
            // runs.
            await JsRuntime!.InvokeVoidAsync("loadConfig");
            // Starts only after the previous call has completed. If the first call throws, this
            // one is never made, so any dependence of this script on the first keeps its order.
            await JsRuntime!.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A private nested attribute that gives this page its render mode when applied to the class.
    /// It is private, so no other component can use it, and RenderModeAttribute only requires the
    /// Mode property below.
    /// </summary>
    private sealed class PrivateComponentRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// RenderMode.InteractiveServer runs the component on the server over a circuit, with
        /// prerendering on by default. That combination causes the static render followed by an
        /// interactive render described on BuildRenderTree. It is also why OnAfterRenderAsync runs
        /// only for the interactive instance.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }

    /// <summary>
    /// Raw string literal holding the whole left column: the project header with an edit button,
    /// the description, four metadata fields, and a three-tab panel for comments, tasks and
    /// activity. The common indentation before the closing quotes is removed from every line, so
    /// the emitted HTML starts at column zero. Each tab link's href must equal the id of its tab
    /// pane, for example #tasks and tasks, for Bootstrap's data-bs-toggle handling to switch panes.
    /// The form, pagination and task checkboxes are plain HTML that no Blazor code reads.
    /// </summary>
    private const string ProjectMarkup = """
        <div class="col-xl-9">
            <div class="card card-h-100 rounded-0 rounded-start">
                <div class="card-header align-items-start p-4">
                    <div class="avatar-xxl me-3">
                        <span class="avatar-title text-bg-light rounded"><img src="/base/inspinia-blazor/images/logos/starbucks.svg" height="48" alt="Brand-img"></span>
                    </div>
                    <div>
                        <h3 class="mb-1 d-flex fs-xl align-items-center">Starbucks - AI Analytics Dashboard</h3>
                        <p class="text-muted mb-2 fs-xxs">Updated 5 minutes ago</p>
                        <span class="badge badge-soft-success fs-xxs badge-label">In Progress</span>
                    </div>
                    <div class="ms-auto">
                        <a href="javascript: void(0);" class="btn btn-light"><i class="ti ti-pencil me-1"></i>
                            Edit</a>
                    </div>
                </div>
                <div class="card-body px-4">
                    <div class="mb-4">
                        <h5 class="fs-base mb-2">Project Description:</h5>
                        <p class="text-muted">This dashboard provides AI-powered insights and analytics for
                            Starbucks business data. It includes sales performance, customer behavior, and
                            predictive trends to assist in data-driven decision-making.</p>
                        <p class="text-muted">
                            Customizable reports and role-based dashboards ensure relevant insights for
                            marketing teams, financial analysts, and executive decision-makers. The system is
                            built with scalability and responsiveness in mind, supporting both desktop and
                            mobile views for seamless access.
                        </p>
                    </div>
                    <div class="row mb-4">
                        <div class="col-md-4 col-xl-3">
                            <h6 class="mb-1 text-muted text-uppercase">Created Date:</h6>
                            <p class="fw-medium mb-0">March 15, 2025</p>
                        </div>
                        <div class="col-md-4 col-xl-3">
                            <h6 class="mb-1 text-muted text-uppercase">Deadline:</h6>
                            <p class="fw-medium mb-0">June 30, 2025</p>
                        </div>
                        <div class="col-md-4 col-xl-3">
                            <h6 class="mb-1 text-muted text-uppercase">Created By:</h6>
                            <p class="fw-medium mb-0">John Smith</p>
                        </div>
                        <div class="col-md-4 col-xl-3">
                            <h6 class="mb-1 text-muted text-uppercase">Client Name:</h6>
                            <p class="fw-medium mb-0">Starbucks Corporation</p>
                        </div>
                    </div>

                    <ul class="nav nav-tabs nav-bordered mb-3" role="tablist">
                        <li class="nav-item"><a class="nav-link active" data-bs-toggle="tab" href="#comments" role="tab"><i class="ti ti-message-circle fs-lg me-md-1 align-middle"></i>
                                <span class="d-none d-md-inline-block align-middle">Comments</span></a></li>
                        <li class="nav-item"><a class="nav-link" data-bs-toggle="tab" href="#tasks" role="tab"><i class="ti ti-list-check fs-lg me-md-1 align-middle"></i>
                                <span class="d-none d-md-inline-block align-middle">Task List</span></a></li>
                        <li class="nav-item"><a class="nav-link" data-bs-toggle="tab" href="#activity" role="tab"><i class="ti ti-activity fs-lg me-md-1 align-middle"></i>
                                <span class="d-none d-md-inline-block align-middle">Activity</span></a></li>
                    </ul>
                    <div class="tab-content">
                        <div class="tab-pane fade active show" id="comments" role="tabpanel">
                            <form action="#" class="mb-3">
                                <div class="mb-3"><textarea class="form-control" id="form-control-textarea" rows="4" placeholder="Enter your messages..."></textarea></div>
                                <div class="text-end"><button type="submit" class="btn btn-secondary btn-sm">Comment <i class="ti ti-send-2 align-baseline ms-1"></i></button></div>
                            </form>

                            <h4 class="mb-3 fs-md">Comments (15)</h4>

                            <div class="d-flex mb-2 border border-dashed rounded p-3">
                                <div class="flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt class="avatar-sm rounded-circle shadow-sm"></div>
                                <div class="flex-grow-1 ms-2">
                                    <h5 class="mb-1">Liam Carter <small class="text-muted">15 Apr 2025 ·
                                            09:20AM</small></h5>
                                    <p class="mb-2">Customers are reporting that the checkout page freezes after
                                        submitting their payment information.</p>
                                    <a href="javascript:void(0);" class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i class="ti ti-arrow-back-up fs-lg"></i> Reply
                                    </a>

                                    <div class="d-flex mt-4">
                                        <div class="flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt class="avatar-sm rounded-circle shadow-sm"></div>
                                        <div class="flex-grow-1 ms-2">
                                            <h5 class="mb-1">Nina Bryant <small class="text-muted">15 Apr 2025 ·
                                                    11:47AM</small></h5>
                                            <p class="mb-2">That might be caused by the third-party payment
                                                gateway. I recommend testing in incognito mode and checking for
                                                any JS errors in the console.</p>
                                            <a href="javascript:void(0);" class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i class="ti ti-arrow-back-up fs-lg"></i> Reply
                                            </a>
                                        </div>
                                    </div>

                                    <div class="d-flex mt-4">
                                        <div class="flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt class="avatar-sm rounded-circle shadow-sm"></div>
                                        <div class="flex-grow-1 ms-2">
                                            <h5 class="mb-1">Sophie Allen <small class="text-muted">16 Apr 2025
                                                    · 10:15AM</small></h5>
                                            <p class="mb-2">We’ve noticed this issue before when the CDN cache
                                                hasn't been cleared properly. Try purging the cache and
                                                reloading the page.</p>
                                            <a href="javascript:void(0);" class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i class="ti ti-arrow-back-up fs-lg"></i> Reply
                                            </a>
                                        </div>
                                    </div>
                                </div>
                            </div>

                            <div class="d-flex mb-2 border border-dashed rounded p-3">
                                <div class="flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt class="avatar-sm rounded-circle shadow-sm"></div>
                                <div class="flex-grow-1 ms-2">
                                    <h5 class="mb-1">Daniel West <small class="text-muted">14 Apr 2025 ·
                                            04:15PM</small></h5>
                                    <p class="mb-2">You can also clear the browser cache or try a different
                                        browser. We had a similar issue with Chrome extensions interfering
                                        before.</p>
                                    <a href="javascript:void(0);" class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i class="ti ti-arrow-back-up fs-lg"></i> Reply
                                    </a>
                                </div>
                            </div>

                            <div class="d-flex mb-3 border border-dashed rounded p-3">
                                <div class="flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt class="avatar-sm rounded-circle shadow-sm"></div>
                                <div class="flex-grow-1 ms-2">
                                    <h5 class="mb-1">Nina Bryant <small class="text-muted">16 Apr 2025 ·
                                            08:04AM</small></h5>
                                    <p>The <a href="javascript:void(0)" class="text-decoration-underline">System
                                            Status Page</a> has been updated. We're actively monitoring and will
                                        release a patch within 24 hours.</p>

                                    <a href="javascript:void(0);" class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i class="ti ti-arrow-back-up fs-lg"></i> Reply
                                    </a>

                                    <div class="d-flex mt-4">
                                        <div class="flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt class="avatar-sm rounded-circle shadow-sm"></div>
                                        <div class="flex-grow-1 ms-2">
                                            <h5 class="mb-1">Daniel West <small class="text-muted">16 Apr 2025 ·
                                                    08:30AM</small></h5>
                                            <p>Thanks for the update! We'll notify the customers and let them
                                                know the issue is being resolved.</p>
                                            <a href="javascript:void(0);" class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i class="ti ti-arrow-back-up fs-lg"></i> Reply
                                            </a>
                                        </div>
                                    </div>
                                </div>
                            </div>

                            <ul class="pagination pagination-rounded pagination-boxed justify-content-center mb-0">
                                <li class="page-item previous disabled"><a href="#" class="page-link"><i class="ti ti-chevron-left"></i></a></li>
                                <li class="page-item active"><a href="#" class="page-link">1</a></li>
                                <li class="page-item"><a href="#" class="page-link">2</a></li>
                                <li class="page-item "><a href="#" class="page-link">3</a></li>
                                <li class="page-item "><a href="#" class="page-link">...</a></li>
                                <li class="page-item "><a href="#" class="page-link">5</a></li>
                                <li class="page-item "><a href="#" class="page-link">6</a></li>
                                <li class="page-item next"><a href="#" class="page-link"><i class="ti ti-chevron-right"></i></a></li>
                            </ul>
                        </div>

                        <div class="tab-pane fade" id="tasks" role="tabpanel">
                            <div class="card mb-1"><div class="card-body p-2"><div class="row g-3 align-items-center justify-content-between">
                                <div class="col-md-6"><div class="d-flex align-items-center gap-2"><input type="checkbox" class="form-check-input rounded-circle mt-0 fs-xl" id="task2">
                                    <a href="#!" data-bs-toggle="offcanvas" role="button" class="link-reset fw-medium">Finalize monthly performance
                                        report</a></div></div>
                                <div class="col-md-6"><div class="d-flex align-items-center gap-3 justify-content-md-end">
                                    <div class="d-flex align-items-center gap-1"><div class="avatar avatar-xs"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="avatar-2" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Liam
                                                    James</a></h5></div></div>

                                    <div class="flex-shrink-0"><span class="badge text-bg-success badge-label">Completed</span></div>

                                    <ul class="list-inline fs-base text-end flex-shrink-0 mb-0"><li class="list-inline-item"><i class="ti ti-calendar text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-semibold">Yesterday</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-list-details text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">7/7</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-message text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">12</span></li></ul></div></div></div></div></div>

                            <div class="card mb-1"><div class="card-body p-2"><div class="row g-3 align-items-center justify-content-between">
                                <div class="col-md-6"><div class="d-flex align-items-center gap-2"><input type="checkbox" class="form-check-input rounded-circle mt-0 fs-xl" id="task3">
                                    <a href="#!" data-bs-toggle="offcanvas" role="button" class="link-reset fw-medium">Design wireframes for new
                                        onboarding flow</a></div></div>
                                <div class="col-md-6"><div class="d-flex align-items-center gap-3 justify-content-md-end">
                                    <div class="d-flex align-items-center gap-1"><div class="avatar avatar-xs"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="avatar-4" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Sophia
                                                    Lee</a></h5></div></div>

                                    <div class="flex-shrink-0"><span class="badge text-bg-danger badge-label">Delayed</span></div>

                                    <ul class="list-inline fs-base text-end flex-shrink-0 mb-0"><li class="list-inline-item"><i class="ti ti-calendar text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-semibold">Tomorrow</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-list-details text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">2/5</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-message text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">7</span></li></ul></div></div></div></div></div>

                            <div class="card mb-1"><div class="card-body p-2"><div class="row g-3 align-items-center justify-content-between">
                                <div class="col-md-6"><div class="d-flex align-items-center gap-2"><input type="checkbox" class="form-check-input rounded-circle mt-0 fs-xl" id="task4">
                                    <a href="#!" data-bs-toggle="offcanvas" role="button" class="link-reset fw-medium">Update customer segmentation
                                        dashboard</a></div></div>
                                <div class="col-md-6"><div class="d-flex align-items-center gap-3 justify-content-md-end">
                                    <div class="d-flex align-items-center gap-1"><div class="avatar avatar-xs"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="avatar-5" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Noah
                                                    Carter</a></h5></div></div>

                                    <div class="flex-shrink-0"><span class="badge text-bg-primary badge-label">Pending</span></div>

                                    <ul class="list-inline fs-base text-end flex-shrink-0 mb-0"><li class="list-inline-item"><i class="ti ti-calendar text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-semibold">Friday</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-list-details text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">0/4</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-message text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">3</span></li></ul></div></div></div></div></div>

                            <div class="card mb-1"><div class="card-body p-2"><div class="row g-3 align-items-center justify-content-between">
                                <div class="col-md-6"><div class="d-flex align-items-center gap-2"><input type="checkbox" class="form-check-input rounded-circle mt-0 fs-xl" id="task5">
                                    <a href="#!" data-bs-toggle="offcanvas" role="button" class="link-reset fw-medium">Conduct competitor analysis
                                        report</a></div></div>
                                <div class="col-md-6"><div class="d-flex align-items-center gap-3 justify-content-md-end">
                                    <div class="d-flex align-items-center gap-1"><div class="avatar avatar-xs"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="avatar-6" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Emily
                                                    Davis</a></h5></div></div>

                                    <div class="flex-shrink-0"><span class="badge text-bg-warning badge-label">In Progress</span></div>

                                    <ul class="list-inline fs-base text-end flex-shrink-0 mb-0"><li class="list-inline-item"><i class="ti ti-calendar text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-semibold">Next Week</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-list-details text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">1/6</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-message text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">5</span></li></ul></div></div></div></div></div>

                            <div class="card mb-1"><div class="card-body p-2"><div class="row g-3 align-items-center justify-content-between">
                                <div class="col-md-6"><div class="d-flex align-items-center gap-2"><input type="checkbox" class="form-check-input rounded-circle mt-0 fs-xl" id="task6">
                                    <a href="#!" data-bs-toggle="offcanvas" role="button" class="link-reset fw-medium">Implement API for mobile
                                        integration</a></div></div>
                                <div class="col-md-6"><div class="d-flex align-items-center gap-3 justify-content-md-end">
                                    <div class="d-flex align-items-center gap-1"><div class="avatar avatar-xs"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt="avatar-7" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Lucas
                                                    White</a></h5></div></div>

                                    <div class="flex-shrink-0"><span class="badge text-bg-info badge-label">Review</span></div>

                                    <ul class="list-inline fs-base text-end flex-shrink-0 mb-0"><li class="list-inline-item"><i class="ti ti-calendar text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-semibold">Today</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-list-details text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">6/6</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-message text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">10</span></li></ul></div></div></div></div></div>

                            <div class="card mb-1"><div class="card-body p-2"><div class="row g-3 align-items-center justify-content-between">
                                <div class="col-md-6"><div class="d-flex align-items-center gap-2"><input type="checkbox" class="form-check-input rounded-circle mt-0 fs-xl" id="task7">
                                    <a href="#!" data-bs-toggle="offcanvas" role="button" class="link-reset fw-medium">QA testing for billing
                                        module</a></div></div>
                                <div class="col-md-6"><div class="d-flex align-items-center gap-3 justify-content-md-end">
                                    <div class="d-flex align-items-center gap-1"><div class="avatar avatar-xs"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="avatar-8" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Olivia
                                                    Martin</a></h5></div></div>

                                    <div class="flex-shrink-0"><span class="badge text-bg-warning badge-label">In Progress</span></div>

                                    <ul class="list-inline fs-base text-end flex-shrink-0 mb-0"><li class="list-inline-item"><i class="ti ti-calendar text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-semibold">Monday</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-list-details text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">4/8</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-message text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">14</span></li></ul></div></div></div></div></div>

                            <div class="card mb-1"><div class="card-body p-2"><div class="row g-3 align-items-center justify-content-between">
                                <div class="col-md-6"><div class="d-flex align-items-center gap-2"><input type="checkbox" class="form-check-input rounded-circle mt-0 fs-xl" id="task8">
                                    <a href="#!" data-bs-toggle="offcanvas" role="button" class="link-reset fw-medium">Schedule product roadmap
                                        presentation</a></div></div>
                                <div class="col-md-6"><div class="d-flex align-items-center gap-3 justify-content-md-end">
                                    <div class="d-flex align-items-center gap-1"><div class="avatar avatar-xs"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt="avatar-9" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Ethan
                                                    Moore</a></h5></div></div>

                                    <div class="flex-shrink-0"><span class="badge text-bg-secondary badge-label">Planned</span></div>

                                    <ul class="list-inline fs-base text-end flex-shrink-0 mb-0"><li class="list-inline-item"><i class="ti ti-calendar text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-semibold">Next Month</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-list-details text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">0/1</span></li>
                                        <li class="list-inline-item ms-1"><i class="ti ti-message text-muted fs-lg me-1 align-middle"></i>
                                            <span class="fw-medium">0</span></li></ul></div></div></div></div></div>
                        </div>

                        <div class="tab-pane fade" id="activity" role="tabpanel">
                            <div class="d-flex gap-1 border-bottom border-dashed pb-3">
                                <div class="me-2 flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-1.jpg" class="avatar-md rounded-circle" alt></div>
                                <div class="flex-grow-1 text-muted"><span class="fw-medium text-body">Daniel Martinez</span> uploaded a revised
                                    contract file.
                                    <p class="fs-xs mb-0 text-body-secondary">Today 10:15 am - 24 Apr, 2025</p></div>
                                <p class="fs-xs text-body-secondary">5m ago</p>
                            </div>

                            <div class="d-flex gap-1 border-bottom border-dashed py-3">
                                <div class="me-2 flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-2.jpg" class="avatar-md rounded-circle" alt></div>
                                <div class="flex-grow-1 text-muted"><span class="fw-medium text-body">Nina Patel</span> commented on your design
                                    update.
                                    <p class="fs-xs mb-0 text-body-secondary">Today 8:00 am - 24 Apr, 2025</p></div>
                                <p class="fs-xs text-body-secondary">2h ago</p>
                            </div>

                            <div class="d-flex gap-1 border-bottom border-dashed py-3">
                                <div class="me-2 flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-3.jpg" class="avatar-md rounded-circle" alt></div>
                                <div class="flex-grow-1 text-muted"><span class="fw-medium text-body">Jason Lee</span> completed the feedback
                                    review.
                                    <p class="fs-xs mb-0 text-body-secondary">Yesterday 6:10 pm - 23 Apr,
                                        2025</p></div>
                                <p class="fs-xs text-body-secondary">16h ago</p>
                            </div>

                            <div class="d-flex gap-1 border-bottom border-dashed py-3">
                                <div class="me-2 flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-4.jpg" class="avatar-md rounded-circle" alt></div>
                                <div class="flex-grow-1 text-muted"><span class="fw-medium text-body">Emma Davis</span> shared a link in the
                                    marketing group chat.
                                    <p class="fs-xs mb-2 text-body-secondary">Yesterday 3:25 pm - 23 Apr,
                                        2025</p>
                                    <a href="#!" class="btn btn-default border px-1 py-0"><i class="ti ti-link me-1"></i> View</a></div>
                                <p class="fs-xs text-body-secondary">19h ago</p>
                            </div>

                            <div class="d-flex gap-1 border-bottom border-dashed py-3">
                                <div class="me-2 flex-shrink-0"><img src="/base/inspinia-blazor/images/users/user-5.jpg" class="avatar-md rounded-circle" alt></div>
                                <div class="flex-grow-1 text-muted position-relative"><span class="fw-medium text-body">Leo Zhang</span> sent you a private
                                    message.
                                    <p class="fs-xs text-body-secondary">2 days ago 11:45 am - 22 Apr, 2025</p>

                                    <div class="py-2 px-3 bg-light bg-opacity-50">
                                        "Let’s sync up on the product roadmap tomorrow afternoon, does 2 PM work
                                        for you?"
                                    </div></div>
                                <p class="fs-xs flex-shrink-0 text-body-secondary">30h ago</p>
                            </div>

                            <div class="d-flex align-items-center justify-content-center gap-2 p-3"><strong>Loading...</strong>
                                <div class="spinner-border spinner-border-sm text-danger" role="status" aria-hidden="true"></div></div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
        """;

    /// <summary>
    /// Raw HTML for the right card's team list: a header row with an add button, then one row per
    /// member with avatar, name, role and a message button. The final row lacks the pb-2 and py-1
    /// classes of the others, so the list ends without extra bottom padding. Buttons point at # or
    /// javascript: void(0) and no Blazor handler can reach them, so they do nothing unless a script
    /// attaches behaviour.
    /// </summary>
    private const string TeamMembersMarkup = """
        <div class="p-3 border-bottom border-dashed">
            <div class="d-flex mb-3 justify-content-between align-items-center"><h5 class="mb-0">Team Members:</h5>
                <a href="javascript: void(0);" class="btn btn-light btn-sm btn-icon rounded-circle"><i class="ti ti-plus"></i></a></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt="avatar-3" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Ava Brooks</a></h5>
                        <p class="text-muted fs-xxs mb-0">UI/UX Designer</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="avatar-4" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Liam Carter</a></h5>
                        <p class="text-muted fs-xxs mb-0">Frontend Developer</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="avatar-5" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Sophia Lee</a></h5>
                        <p class="text-muted fs-xxs mb-0">Project Manager</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="avatar-6" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Noah Kim</a></h5>
                        <p class="text-muted fs-xxs mb-0">Backend Developer</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt="avatar-7" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Emma Watson</a></h5>
                        <p class="text-muted fs-xxs mb-0">QA Engineer</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="avatar-8" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">James Nolan</a></h5>
                        <p class="text-muted fs-xxs mb-0">DevOps Engineer</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt="avatar-9" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Olivia Reed</a></h5>
                        <p class="text-muted fs-xxs mb-0">Product Owner</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center"><div class="d-flex align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt="avatar-10" class="img-fluid rounded-circle"></div>
                    <div><h5 class="text-nowrap mb-0 lh-base"><a href="pages-profile" class="link-reset">Daniel Craig</a></h5>
                        <p class="text-muted fs-xxs mb-0">Data Scientist</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Message"><i class="ti ti-message fs-lg"></i></a></div></div>
        </div>
        """;

    /// <summary>
    /// Raw HTML for the right card's file list. Each row shows an icon chosen by file type, a name,
    /// a size given as display text only, and a download button whose href is #. No file content or
    /// real size lookup is involved. The trailing "Loading..." row with a spinner is static markup
    /// and is always shown, because nothing in this component removes it.
    /// </summary>
    private const string FilesMarkup = """
        <div class="px-3 pt-3 border-bottom border-dashed">
            <div class="d-flex mb-3 justify-content-between align-items-center"><h5 class="mb-0">Files:</h5>
                <a href="javascript: void(0);" class="btn btn-light btn-sm btn-icon rounded-circle"><i class="ti ti-plus"></i></a></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="flex-shrink-0 avatar-md bg-light bg-opacity-50 text-muted rounded-2"><i class="ti ti-file-text fs-xl avatar-title"></i></div>
                    <div class="flex-grow-1"><h5 class="mb-1 fs-base"><a href="#!" class="link-reset">Project-Brief.pdf</a></h5>
                        <p class="text-muted mb-0 fs-xs">2.1MB</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Download"><i class="ti ti-download fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="flex-shrink-0 avatar-md bg-light bg-opacity-50 text-muted rounded-2"><i class="ti ti-file-music fs-xl avatar-title"></i></div>
                    <div class="flex-grow-1"><h5 class="mb-1 fs-base"><a href="#!" class="link-reset">Team-Intro.mp3</a></h5>
                        <p class="text-muted mb-0 fs-xs">5.6MB</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Download"><i class="ti ti-download fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="flex-shrink-0 avatar-md bg-light bg-opacity-50 text-muted rounded-2"><i class="ti ti-file-zip fs-xl avatar-title"></i></div>
                    <div class="flex-grow-1"><h5 class="mb-1 fs-base"><a href="#!" class="link-reset">UI-Kit.zip</a></h5>
                        <p class="text-muted mb-0 fs-xs">42MB</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Download"><i class="ti ti-download fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="flex-shrink-0 avatar-md bg-light bg-opacity-50 text-muted rounded-2"><i class="ti ti-file-type-png fs-xl avatar-title"></i></div>
                    <div class="flex-grow-1"><h5 class="mb-1 fs-base"><a href="#!" class="link-reset">Brand-Logo.png</a></h5>
                        <p class="text-muted mb-0 fs-xs">1.2MB</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Download"><i class="ti ti-download fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="flex-shrink-0 avatar-md bg-light bg-opacity-50 text-muted rounded-2"><i class="ti ti-video fs-xl avatar-title"></i></div>
                    <div class="flex-grow-1"><h5 class="mb-1 fs-base"><a href="#!" class="link-reset">Promo-Video.mp4</a></h5>
                        <p class="text-muted mb-0 fs-xs">78MB</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Download"><i class="ti ti-download fs-lg"></i></a></div></div>

            <div class="d-flex justify-content-between align-items-center pb-2"><div class="d-flex align-items-center py-1 gap-2"><div class="flex-shrink-0 avatar-md bg-light bg-opacity-50 text-muted rounded-2"><i class="ti ti-file-code fs-xl avatar-title"></i></div>
                    <div class="flex-grow-1"><h5 class="mb-1 fs-base"><a href="#!" class="link-reset">dashboard-config.json</a></h5>
                        <p class="text-muted mb-0 fs-xs">524KB</p></div></div>
                <div><a href="#" class="btn btn-sm btn-icon btn-default" title="Download"><i class="ti ti-download fs-lg"></i></a></div></div>

            <div class="d-flex align-items-center justify-content-center gap-2 p-3"><strong>Loading...</strong>
                <div class="spinner-border spinner-border-sm text-danger" role="status" aria-hidden="true"></div></div>
        </div>
        """;
}
