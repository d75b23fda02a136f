 /*
  * Serves a fixed project activity page at its route: a breadcrumb header, then two side-by-side
  * cards held in one constant HTML string, one a list of badge-labelled entries and one an icon
  * timeline. BuildRenderTree puts the breadcrumb component and that string inside a fluid
  * container. The string goes in as a single markup frame, so nothing in it is bound to C# data or
  * events. After the first interactive render reaches the browser, OnAfterRenderAsync calls two
  * global JavaScript functions in a fixed order. A private nested attribute sets interactive
  * server mode, which is what lets those JavaScript calls run.
  */
 using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Project;

/// <summary>
/// Maps the absolute path to this component. The render-mode attribute beside it refers to the
/// nested class at the end of the type: C# lets the Attribute suffix be dropped, and qualifying it
/// with the class name reaches the private nested type from the class's own attribute list.
/// </summary>
[Route("/blazor/templates/project-activity")]
[Activity.InteractiveServerRenderMode]public class Activity : ComponentBase
{
    /// <summary>
    /// Set by dependency injection before the first render. It is declared nullable, so
    /// OnAfterRenderAsync checks it before use. It has no access modifier and is therefore private,
    /// which the injector still sets.
    /// </summary>
    [Inject]IJSRuntime? JsRuntime { get; set; }

    /// <summary>
    /// A raw string literal: the triple quotes let the HTML keep its double-quoted attributes
    /// unescaped. The column of the closing quotes sets how much leading whitespace is stripped
    /// from every line, so a content line indented less than that delimiter stops compilation. The
    /// left card has twenty rows, each a coloured badge, a time text, a profile link with an avatar
    /// and an action. The right card has eight timeline items, and only the last drops the pb-3
    /// bottom padding. All times, names and counts are literal text, not computed.
    /// </summary>
    private const string ActivityMarkup = """


            <div class="row">
                <div class="col-xxl-6">
                    <div class="card card-h-100">
                        <div class="card-header"><h4 class="card-title">Basic Activity Stream</h4></div>

                        <div class="card-body">
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-info"> Add</span>
                                <span class="text-muted"> Today at 08:05:33 am </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-1.jpg" alt class="rounded-circle avatar-xxs"> Olivia Lee
                                </a> Added a new design asset
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-success"> Update</span>
                                <span class="text-muted"> Today at 08:48:20 am </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt class="rounded-circle avatar-xxs"> Ethan Wong
                                </a> Updated project timeline
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-primary"> Upload</span>
                                <span class="text-muted"> Today at 09:12:45 am </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt class="rounded-circle avatar-xxs"> Grace Kim
                                </a> Uploaded design guidelines PDF
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-danger"> Remove</span>
                                <span class="text-muted"> Today at 09:55:02 am </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt class="rounded-circle avatar-xxs"> Noah Smith
                                </a> Removed outdated document
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-warning"> Comment</span>
                                <span class="text-muted"> Today at 10:34:10 am </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt class="rounded-circle avatar-xxs"> Mia Johnson
                                </a> Commented on new task board
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-success"> Approve</span>
                                <span class="text-muted"> Today at 11:03:22 am </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt class="rounded-circle avatar-xxs"> Liam Davis
                                </a> Approved budget request
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-primary"> Add</span>
                                <span class="text-muted"> Today at 11:40:07 am </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt class="rounded-circle avatar-xxs"> Sophia
                                    Martinez
                                </a> Added new member to team
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-warning"> Edit</span>
                                <span class="text-muted"> Today at 12:18:33 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt class="rounded-circle avatar-xxs"> Jack Wilson
                                </a> Edited task deadline
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-danger"> Reject</span>
                                <span class="text-muted"> Today at 01:05:11 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt class="rounded-circle avatar-xxs"> Ella Moore
                                </a> Rejected draft submission
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-info"> Share</span>
                                <span class="text-muted"> Today at 01:43:29 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt class="rounded-circle avatar-xxs"> Benjamin
                                    Taylor
                                </a> Shared roadmap document
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-success"> Upload</span>
                                <span class="text-muted"> Today at 02:15:50 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-1.jpg" alt class="rounded-circle avatar-xxs"> Olivia Lee
                                </a> Uploaded Q2 reports
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-warning"> Edit</span>
                                <span class="text-muted"> Today at 02:52:06 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt class="rounded-circle avatar-xxs"> Ethan Wong
                                </a> Edited team description
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-danger"> Delete</span>
                                <span class="text-muted"> Today at 03:20:44 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt class="rounded-circle avatar-xxs"> Grace Kim
                                </a> Deleted obsolete files
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-success"> Approve</span>
                                <span class="text-muted"> Today at 03:58:00 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt class="rounded-circle avatar-xxs"> Noah Smith
                                </a> Approved new sprint plan
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-primary"> Add</span>
                                <span class="text-muted"> Today at 04:36:18 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt class="rounded-circle avatar-xxs"> Mia Johnson
                                </a> Added new project brief
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-warning"> Comment</span>
                                <span class="text-muted"> Today at 05:14:03 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt class="rounded-circle avatar-xxs"> Liam Davis
                                </a> Left a note on timeline slide
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-info"> Share</span>
                                <span class="text-muted"> Today at 05:49:57 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt class="rounded-circle avatar-xxs"> Sophia
                                    Martinez
                                </a> Shared access to internal repo
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-danger"> Remove</span>
                                <span class="text-muted"> Today at 06:30:41 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt class="rounded-circle avatar-xxs"> Jack Wilson
                                </a> Removed archived ticket
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-primary"> Upload</span>
                                <span class="text-muted"> Today at 07:10:59 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt class="rounded-circle avatar-xxs"> Ella Moore
                                </a> Uploaded team performance chart
                            </div>
                            <div class="py-1 d-flex gap-3 align-items-center"><span class="badge badge-label text-bg-success"> Create</span>
                                <span class="text-muted"> Today at 07:52:14 pm </span>
                                <a href="pages-profile" class="link-reset fw-semibold"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt class="rounded-circle avatar-xxs"> Benjamin
                                    Taylor
                                </a> Created a new OKR session
                            </div>
                        </div>
                    </div>
                </div>

                <div class="col-xxl-6">
                    <div class="card card-h-100">
                        <div class="card-header"><h4 class="card-title">Expended Activity Stream</h4></div>

                        <div class="card-body">
                            <div class="timeline timeline-icon-bordered">
                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-rocket fs-xl text-primary"></i></div>
                                    <div class="timeline-content ps-3 pb-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">New Feature Released <span class="badge badge-label badge-soft-info ms-2">Deploy</span></h5>
                                            <span class="text-muted fs-xs">Today at 3:45 PM</span></div>
                                        <p class="mb-1 text-muted">Launched the real-time chat feature across all user
                                            accounts.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="Natalie Brooks" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Natalie Brooks</a></div>
                                    </div>
                                </div>

                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-calendar-event fs-xl text-warning"></i></div>
                                    <div class="timeline-content ps-3 pb-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">Team Sync-Up <span class="badge badge-label badge-soft-secondary ms-2">Meeting</span></h5>
                                            <span class="text-muted fs-xs">Today at 2:00 PM</span></div>
                                        <p class="mb-1 text-muted">Reviewed sprint progress and discussed remaining tasks with
                                            the dev team.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="Oliver Grant" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Oliver Grant</a></div>
                                    </div>
                                </div>

                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-palette fs-xl text-success"></i></div>
                                    <div class="timeline-content ps-3 pb-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">UI Design Review <span class="badge badge-label badge-soft-success ms-2">Design</span></h5>
                                            <span class="text-muted fs-xs">Today at 1:15 PM</span></div>
                                        <p class="mb-1 text-muted">Updated component spacing and colors for improved
                                            accessibility.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt="Clara Jensen" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Clara Jensen</a></div>
                                    </div>
                                </div>

                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-database fs-xl text-danger"></i></div>
                                    <div class="timeline-content ps-3 pb-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">Database Optimization <span class="badge badge-label badge-soft-danger ms-2">Backend</span></h5>
                                            <span class="text-muted fs-xs">Today at 12:30 PM</span></div>
                                        <p class="mb-1 text-muted">Improved DB query performance, reducing load time by 35%.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt="Leo Armstrong" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Leo Armstrong</a></div>
                                    </div>
                                </div>

                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-shield-check fs-xl text-info"></i></div>
                                    <div class="timeline-content ps-3 pb-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">Security Audit Completed <span class="badge badge-label badge-soft-warning ms-2">Audit</span></h5>
                                            <span class="text-muted fs-xs">Today at 11:00 AM</span></div>
                                        <p class="mb-1 text-muted">Completed internal security audit with no critical issues
                                            found.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="Liam Carter" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Liam Carter</a></div>
                                    </div>
                                </div>

                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-user-plus fs-xl text-success"></i></div>
                                    <div class="timeline-content ps-3 pb-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">New Team Member Joined <span class="badge badge-label badge-soft-primary ms-2">Onboarding</span></h5>
                                            <span class="text-muted fs-xs">Today at 10:15 AM</span></div>
                                        <p class="mb-1 text-muted">Michael Lee has joined the development team as a Frontend
                                            Engineer.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt="Emma Davis" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Emma Davis</a></div>
                                    </div>
                                </div>

                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-pencil fs-xl text-warning"></i></div>
                                    <div class="timeline-content ps-3 pb-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">Documentation Updated <span class="badge badge-label badge-soft-secondary ms-2">Docs</span></h5>
                                            <span class="text-muted fs-xs">Yesterday at 5:20 PM</span></div>
                                        <p class="mb-1 text-muted">Refreshed developer documentation with updated APIs and
                                            workflows.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt="Sophia Reed" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Sophia Reed</a></div>
                                    </div>
                                </div>

                                <div class="timeline-item d-flex align-items-stretch">
                                    <div class="timeline-dot"><i class="ti ti-check fs-xl text-success"></i></div>
                                    <div class="timeline-content ps-3">
                                        <div class="d-flex justify-content-between"><h5 class="mb-1">Task Completed <span class="badge badge-label badge-soft-success ms-2">Done</span></h5>
                                            <span class="text-muted fs-xs">Yesterday at 3:10 PM</span></div>
                                        <p class="mb-1 text-muted">Finished implementation of the email notification system.</p>
                                        <div class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="Daniel Chen" class="rounded-circle avatar-xxs">
                                            <a href="pages-profile" class="fw-semibold link-reset">Daniel Chen</a></div>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        """;

    /// <summary>
    /// Builds the render tree by hand instead of through Razor markup, so the sequence numbers
    /// below are literal constants. The diff pairs frames across renders by these numbers, so they
    /// must stay fixed, increasing in source order, never reused and never computed at runtime. The
    /// component has no parameters or state, so every render emits the same frames and the diff
    /// finds nothing to change after the first.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Opens the outer wrapper; every frame until CloseElement becomes its child, so the
        // breadcrumb and the markup share one container.
        builder.OpenElement(0, "div");
        // Attributes must directly follow their OpenElement, before any child is added; adding
        // this after the breadcrumb component would make the builder throw.
        builder.AddAttribute(1, "class", "container-fluid");

        // The component frame itself takes sequence 2, and the parameters that follow continue
        // with the next numbers.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Parameters are passed by name as strings, so each name must match a parameter property
        // on the breadcrumb component exactly. A misspelt name compiles fine and only fails when
        // the component receives its parameters at runtime.
        builder.AddComponentParameter(3, "Title", "Activity Stream");
        // Same naming rule as the title. Both values are fixed literals, so the breadcrumb
        // receives identical parameters on every render.
        builder.AddComponentParameter(4, "SubTitle", "Projects");
        // Must pair with OpenComponent. The markup frame that follows becomes a sibling inside the
        // div only because the component is closed first.
        builder.CloseComponent();

        // Inserts the constant string as one markup frame. The HTML is written to the page as is,
        // without encoding, and is not split into separate frames. Blazor therefore cannot attach
        // event handlers or bindings inside it, and it compares the string as a whole on each
        // render. Because the string never changes, the nodes it creates are left in place after
        // the first render. The profile links use a relative href that the browser resolves
        // against the page's base address, while the image paths start at the site root.
        builder.AddMarkupContent(5, ActivityMarkup);

        // Closes the wrapper opened with sequence 0; each Open call needs its matching Close to
        // keep the builder's tree balanced.
        builder.CloseElement();
    }

    /// <summary>
    /// Runs after each render has been applied in the browser. It is not called during
    /// prerendering, so the JavaScript interop here always has a live connection to use.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // True only on the first render of this instance, so later re-renders skip the calls.
        // Navigating away and back creates a new page instance, and that instance runs them again.
        if (firstRender)
        {
            // Skips both calls instead of throwing when no runtime was injected; the page still
            // shows its markup, but no script is invoked.
            if (JsRuntime != null)
            {
                // Calls the function of that name on the browser's global window object and waits
                // for it to finish, including any promise it returns. If the function is missing
                // or throws, a JSException comes out of this await and the second call never runs.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Starts only after the first call has completed, so it may rely on whatever that
                // call set up. Swapping the two lines changes the order in which the page sees
                // them.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }

    /// <summary>
    /// Supplies the component's render mode through an attribute. The framework reads Mode when it
    /// renders the component, so the page becomes interactive over a server connection wherever its
    /// route is reached. Being private and sealed, the attribute serves only this class.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the shared interactive server mode, whose prerendering is on by default. The
        /// page is first sent as static HTML, where OnAfterRenderAsync does not run, and then
        /// becomes interactive; only at that point do the JavaScript calls happen.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
