/*
 * Serves a forum listing page: it builds the shared page shell (top bar, side navigation,
 * breadcrumb, footer, customizer) around one large block of fixed HTML that holds the topic cards,
 * pagination and sidebar. BuildRenderTree emits that tree by hand with literal sequence numbers
 * and inserts the HTML as a single markup frame, so nothing inside it is diffed piece by piece or
 * bound to C# handlers. The nested attribute class puts the component in interactive server mode,
 * which is what lets OnAfterRenderAsync run and reach the browser through the injected IJSRuntime.
 * On the first interactive render two global JavaScript functions are called, one after the other,
 * in a fixed order.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Forum
{
    /// <summary>
    /// The router matches this exact path to the component. No route parameters or query values are
    /// read, so every request to it gets the same content.
    /// </summary>
    [Route("/blazor/apps/forum/view")]
    [View.InteractiveServerRenderMode]
    public class View : ComponentBase
    {
        /// <summary>
        /// A C# raw string literal, so the quotes inside need no escaping, and the indentation up
        /// to the closing quotes is stripped from every line. It holds six topic cards, each with a
        /// category label, a title linking to the forum post route, a summary and a footer of
        /// author, answer count, time left, votes and a badge. After the cards come a pagination
        /// list of five numbered pages, with page 2 marked active between previous and next arrows,
        /// and a sidebar with an Ask Question button, a search box, category links, popular
        /// questions and tags. Every figure and name is hard-coded; changing one means editing this
        /// text.
        /// </summary>
        private const string ForumMarkup = """
            <div class="row justify-content-center">
                <div class="col-xxl-10">

                    <div class="row">

                        <div class="col-xl-9">

                            <div class="card mb-1">

                                <div class="card-body">
                                    <div class="d-flex gap-4 align-items-center">
                                        <div class="flex-grow-1">
                                            <p class="text-muted text-uppercase mb-2 fw-semibold">Development Talk</p>
                                            <h4 class="fs-lg mb-2"><a href="/blazor/apps/forum/post"
                                                    class="link-reset">What's the best JavaScript
                                                    framework in 2025?</a></h4>
                                            
                                            <p class="text-muted mb-0">With so many frameworks available, developers
                                                often debate which one offers the best balance of performance,
                                                scalability, and ease of use. Share your thoughts!</p>
                                        </div>
                                    </div>
                                </div>
                                <div class="card-footer">
                                    <p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm">
                                        <span class="d-flex align-items-center gap-2">
                                            <img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="avatar-5" class="img-fluid avatar-sm rounded">
                                            <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">James
                                                    Milton</a>
                                                <span class="text-muted small">1 hour ago</span></span>
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-messages"></i>
                                            <a class="link-reset" href="#!">Answers: 45</a></span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-clock"></i>
                                            Ends in: 3 days
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-users"></i>
                                            Votes: 732
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><span
                                                class="badge text-bg-success">New</span></span>
                                    </p>
                                </div>
                            </div>

                            <div class="card mb-1">

                                <div class="card-body">
                                    <div class="d-flex gap-4 align-items-center">
                                        <div class="flex-grow-1">
                                            <p class="text-muted text-uppercase mb-2 fw-semibold">AI &amp; Ethics</p>
                                            <h4 class="fs-lg mb-2"><a href="/blazor/apps/forum/post"
                                                    class="link-reset">Should AI tools be
                                                    regulated by governments?</a></h4>
                                            <p class="text-muted mb-0">As AI becomes more powerful, discussions around
                                                ethics and control are growing. What’s your take on government
                                                involvement?</p>
                                        </div>
                                    </div>
                                </div>
                                <div class="card-footer">
                                    <p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm">
                                        <span class="d-flex align-items-center gap-2">
                                            <img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="avatar-8" class="img-fluid avatar-sm rounded">
                                            <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Amira Lee</a>
                                                <span class="text-muted small">2 hours ago</span></span>
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-messages"></i>
                                            <a class="link-reset" href="#!">Answers: 62</a></span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-clock"></i>
                                            Ends in: 4 days
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-users"></i>
                                            Votes: 894
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><span
                                                class="badge text-bg-warning">23</span></span>
                                    </p>
                                </div>
                            </div>

                            <div class="card mb-1">

                                <div class="card-body">
                                    <div class="d-flex gap-4 align-items-center">
                                        <div class="flex-grow-1">
                                            <p class="text-muted text-uppercase mb-2 fw-semibold">Product Design</p>
                                            <h4 class="fs-lg mb-2"><a href="/blazor/apps/forum/post"
                                                    class="link-reset">Is minimalism still
                                                    relevant in modern UI design?</a></h4>
                                            <p class="text-muted mb-0">Clean interfaces have been a trend for years, but
                                                some argue they now lack innovation. What’s your opinion?</p>
                                        </div>
                                    </div>
                                </div>
                                <div class="card-footer">
                                    <p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm">
                                        <span class="d-flex align-items-center gap-2">
                                            <img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="avatar-2" class="img-fluid avatar-sm rounded">
                                            <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Liam Carter</a>
                                                <span class="text-muted small">3 hours ago</span></span>
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-messages"></i>
                                            <a class="link-reset" href="#!">Answers: 31</a></span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-clock"></i>
                                            Ends in: 2 days
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-users"></i>
                                            Votes: 410
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><span
                                                class="badge text-bg-info">8</span></span>
                                    </p>
                                </div>
                            </div>

                            <div class="card mb-1">

                                <div class="card-body">
                                    <div class="d-flex gap-4 align-items-center">
                                        <div class="flex-grow-1">
                                            <p class="text-muted text-uppercase mb-2 fw-semibold">Career Growth</p>
                                            <h4 class="fs-lg mb-2"><a href="/blazor/apps/forum/post"
                                                    class="link-reset">What’s better for growth:
                                                    startups or large companies?</a></h4>
                                            <p class="text-muted mb-0">Both have pros and cons—startups offer agility,
                                                while big companies provide stability. Which helped your career most?
                                            </p>
                                        </div>
                                    </div>
                                </div>
                                <div class="card-footer">
                                    <p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm">
                                        <span class="d-flex align-items-center gap-2">
                                            <img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="avatar-6" class="img-fluid avatar-sm rounded">
                                            <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Noah
                                                    Bennett</a>
                                                <span class="text-muted small">5 hours ago</span></span>
                                        </span>
                                        <span><i class="ti ti-messages"></i>
                                            <a class="link-reset" href="#!">Answers: 50</a></span>
                                        <span><i class="ti ti-clock"></i>
                                            Ends in: 1 day
                                        </span>
                                        <span><i class="ti ti-users"></i>
                                            Votes: 612
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><span
                                                class="badge text-bg-primary">12</span></span>
                                    </p>
                                </div>
                            </div>

                            <div class="card mb-1">

                                <div class="card-body">
                                    <div class="d-flex gap-4 align-items-center">
                                        <div class="flex-grow-1">
                                            <p class="text-muted text-uppercase mb-2 fw-semibold">DevOps</p>
                                            <h4 class="fs-lg mb-2"><a href="/blazor/apps/forum/post"
                                                    class="link-reset">CI/CD or traditional
                                                    release cycles: what works better?</a></h4>
                                            <p class="text-muted mb-0">Continuous deployment speeds up delivery, but
                                                some teams prefer slower, stable releases. What’s your team's approach?
                                            </p>
                                        </div>
                                    </div>
                                </div>
                                <div class="card-footer">
                                    <p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm">
                                        <span class="d-flex align-items-center gap-2">
                                            <img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="avatar-4" class="img-fluid avatar-sm rounded">
                                            <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Sofia Kim</a>
                                                <span class="text-muted small">8 hours ago</span></span>
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-messages"></i>
                                            <a class="link-reset" href="#!">Answers: 76</a></span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-clock"></i>
                                            Ends in: 6 days
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-users"></i>
                                            Votes: 1,005
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><span
                                                class="badge text-bg-secondary">18</span></span>
                                    </p>
                                </div>
                            </div>

                            <div class="card">

                                <div class="card-body">
                                    <div class="d-flex gap-4 align-items-center">
                                        <div class="flex-grow-1">
                                            <p class="text-muted text-uppercase mb-2 fw-semibold">Open Source</p>
                                            <h4 class="fs-lg mb-2"><a href="/blazor/apps/forum/post"
                                                    class="link-reset">What’s the best way to
                                                    start contributing to open source?</a></h4>
                                            <p class="text-muted mb-0">Many developers want to join the open-source
                                                movement but don’t know where to begin. What advice would you give?</p>
                                        </div>
                                    </div>
                                </div>
                                <div class="card-footer">
                                    <p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm">
                                        <span class="d-flex align-items-center gap-2">
                                            <img src="/base/inspinia-blazor/images/users/user-1.jpg" alt="avatar-1" class="img-fluid avatar-sm rounded">
                                            <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Daniel Reed</a>
                                                <span class="text-muted small">12 minutes ago</span></span>
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-messages"></i>
                                            <a class="link-reset" href="#!">Answers: 39</a></span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-clock"></i>
                                            Ends in: 7 days
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><i class="ti ti-users"></i>
                                            Votes: 558
                                        </span>
                                        <span class="d-flex align-items-center gap-1"><span
                                                class="badge text-bg-dark">7</span></span>
                                    </p>
                                </div>
                            </div>

                            <ul class="pagination pagination-rounded pagination-boxed justify-content-center">
                                <li class="page-item">
                                    <a class="page-link" href="javascript: void(0);" aria-label="Previous">
                                        <i class="ti ti-chevron-left align-middle fs-lg"></i>
                                    </a>
                                </li>
                                <li class="page-item"><a class="page-link" href="javascript: void(0);">1</a></li>
                                <li class="page-item active"><a class="page-link" href="javascript: void(0);">2</a>
                                </li>
                                <li class="page-item"><a class="page-link" href="javascript: void(0);">3</a></li>
                                <li class="page-item"><a class="page-link" href="javascript: void(0);">4</a></li>
                                <li class="page-item"><a class="page-link" href="javascript: void(0);">5</a></li>
                                <li class="page-item">
                                    <a class="page-link" href="javascript: void(0);" aria-label="Next">
                                        <i class="ti ti-chevron-right align-middle fs-lg"></i>
                                    </a>
                                </li>
                            </ul>
                        </div>

                        <div class="col-lg-3">

                            <button class="btn mb-3 btn-lg btn-primary w-100" type="button">Ask Question</button>

                            <div class="card">
                                <div class="card-body border-bottom border-dashed">
                                    <h5 class="mb-3 text-uppercase fw-bold">Search</h5>
                                    <div class="app-search">
                                        <input type="text" class="form-control bg-light-subtle"
                                            placeholder="Search issues...">
                                        <i class="ti ti-search app-search-icon text-muted"></i>
                                    </div>
                                </div>

                                <div class="card-body border-bottom border-dashed">
                                    <h5 class="mb-3 text-uppercase fw-bold">Category:</h5>
                                    <ul class="list-group list-group-flush fs-sm">
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">Development Talk</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">AI &amp; Ethics</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">Product Design</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">Career Growth</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">Open Source</a>
                                        </li>
                                    </ul>
                                </div>

                                <div class="card-body border-bottom border-dashed">
                                    <h5 class="mb-3 text-uppercase fw-bold">Popular Questions:</h5>
                                    <ul class="list-group list-group-flush fs-sm">
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">Unlocking the Secrets of Modern UI
                                                Design</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">How to Build a Portfolio with
                                                Tailwind CSS</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">Boost Productivity with These Web
                                                Dev Tools</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">The Future of Frontend: Trends to
                                                Watch in 2025</a>
                                        </li>
                                        <li class="list-group-item ps-0">
                                            <a href="#" class="link-reset fw-medium">Essential Tips for Clean and
                                                Maintainable Code</a>
                                        </li>
                                    </ul>
                                </div>

                                <div class="card-body">
                                    <h5 class="mb-3 text-uppercase fw-bold">Popular Tags:</h5>
                                    <div class="d-flex flex-wrap gap-1">
                                        <a href="#" class="btn btn-light btn-sm">Web Design</a>
                                        <a href="#" class="btn btn-light btn-sm">Frontend</a>
                                        <a href="#" class="btn btn-light btn-sm">Tailwind CSS</a>
                                        <a href="#" class="btn btn-light btn-sm">JavaScript</a>
                                        <a href="#" class="btn btn-light btn-sm">React</a>
                                        <a href="#" class="btn btn-light btn-sm">Startup</a>
                                        <a href="#" class="btn btn-light btn-sm">DevTools</a>
                                        <a href="#" class="btn btn-light btn-sm">Open Source</a>
                                        <a href="#" class="btn btn-light btn-sm">Performance</a>
                                        <a href="#" class="btn btn-light btn-sm">UX/UI</a>
                                        <a href="#" class="btn btn-light btn-sm">SEO</a>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>

                </div>
            </div>
            """;

        /// <summary>
        /// The framework fills this property through dependency injection before any lifecycle
        /// method runs. It is read only in OnAfterRenderAsync, the one place in this class where
        /// JavaScript interop is available.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Every sequence number is a fixed literal tied to its place in the source, not to any
        /// runtime count. The diffing step uses these numbers to match frames between renders, so
        /// they must stay unique and rise in source order. Because they are plain integers,
        /// inserting a frame between 11 and 12 means shifting the later numbers up. Each
        /// OpenElement needs a matching CloseElement, and each OpenComponent a matching
        /// CloseComponent, or the frame tree is malformed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // page wrapper
            builder.OpenElement(0, "div");
            // Attributes have to be added right after OpenElement or OpenComponent and before any
            // child content. Adding one after a child has been added fails at run time.
            builder.AddAttribute(1, "class", "wrapper");

            // Topbar is opened and closed at once with no parameters, so it renders as a
            // parameterless child of the wrapper, ahead of the side navigation and the content
            // area.
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();

            // Like Topbar, Sidenav gets no parameters. Its position between Topbar and the content
            // div sets its place in the wrapper.
            builder.OpenComponent<Sidenav>(3);
            builder.CloseComponent();

            // Page Content
            builder.OpenElement(4, "div");
            // This div stays open until after Footer, so the footer ends up inside the content
            // area but outside the container-fluid div opened next.
            builder.AddAttribute(5, "class", "content-page");

            builder.OpenElement(6, "div");
            // The inner container holds only the breadcrumb and the forum markup.
            builder.AddAttribute(7, "class", "container-fluid");

            // PageBreadcrumb receives its parameters by name as plain strings; here Title is
            // "Forum" and SubTitle is "Apps".
            builder.OpenComponent<PageBreadcrumb>(8);
            // Names are matched against PageBreadcrumb's parameter properties when the parameters
            // are set. A name it does not declare fails at run time, not at build time.
            builder.AddComponentParameter(9, "Title", "Forum");
            builder.AddComponentParameter(10, "SubTitle", "Apps");
            builder.CloseComponent();

            // The whole string goes in as one raw HTML frame. Blazor does not escape it and does
            // not build separate frames for the tags inside, so the string must be well-formed
            // HTML: an unbalanced tag would change the structure around it. Since the value is a
            // constant, it is identical on every render and the diff never patches it. Elements
            // inside it cannot carry Blazor event handlers or bindings, so the button, search box,
            // links and pagination respond only through plain HTML or any script that targets
            // them.
            builder.AddMarkupContent(11, ForumMarkup);

            // CloseElement always closes the most recently opened element. The order of the three
            // CloseElement calls therefore decides the nesting: this one ends container-fluid, the
            // next ends content-page, and the last ends the wrapper.
            builder.CloseElement(); // container

            // The footer takes sequence 12, after the markup's 11, and sits inside content-page
            // after the container.
            builder.OpenComponent<Footer>(12);
            builder.CloseComponent();

            // Closing content-page here leaves the wrapper as the only element still open.
            builder.CloseElement(); // content-page

            // After this the wrapper is closed, so anything added below becomes a root-level
            // sibling rather than a child.
            builder.CloseElement(); // page wrapper

            // Customizer renders outside the wrapper, so the component produces two root-level
            // nodes: the wrapper div and the customizer. It takes no parameters, and 13 is the
            // last sequence number in use.
            builder.OpenComponent<Customizer>(13);
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs after each render once the component is interactive. While the page is being
        /// prerendered this method is not called, and JavaScript interop is not available at that
        /// stage. That is why the calls live here and not in an initialization method.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender) {
            // firstRender is true only on the first render of this component instance. Later
            // re-renders skip both calls, so they run once per instance. Leaving the page and
            // coming back creates a new instance and runs them again.
            if (firstRender) {
                // The call is awaited, so loadConfig finishes before loadApps starts.
                // InvokeVoidAsync discards any return value. If the browser has no global function
                // by this name, a JSException is thrown out of this method and loadApps is never
                // called.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Runs only after loadConfig has completed without error. The name is looked up on
                // the browser's global object.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// A private, sealed subclass of the abstract RenderModeAttribute, used only by the
        /// attribute on this class. The framework reads its Mode property to choose how the
        /// component runs.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the framework's shared interactive server mode, which has prerendering on.
            /// The page is therefore first sent as static HTML, then reconnects over a server
            /// circuit. OnAfterRenderAsync fires only after that second phase begins, and that is
            /// when firstRender is true.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
