/*
 * Serves a forum-post page at a fixed URL as a server-interactive Blazor component that is built
 * without a Razor template. BuildRenderTree wraps two things in a container div: a breadcrumb
 * component with a title and subtitle, and one large constant HTML string. Because that string is
 * added as a single markup frame, the renderer does not diff inside it, and none of its buttons,
 * form or links have C# event handlers. Once the interactive render reaches the browser,
 * OnAfterRenderAsync calls two global JavaScript functions through the injected IJSRuntime, one
 * after the other, on the first render only. The nested attribute class supplies the interactive
 * server render mode that the class-level attribute applies, and that mode is what lets those
 * after-render JS calls run.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.OtherApps;

/// <summary>
/// The router finds routable components through this attribute. The template has no parameter
/// segments, so every request for this path renders the same fixed content, and the component
/// declares no [Parameter] properties to receive route values.
/// </summary>
[Route("/blazor/templates/forum-post")]
[ForumPost.InteractiveServerRenderModeAttribute]
public class ForumPost : ComponentBase
{
    /// <summary>
    /// A raw string literal, so the double quotes inside HTML attributes need no escaping. The
    /// indentation of the closing triple quote is removed from every content line. For example, a
    /// line that starts with four spaces before `&lt;div class="row` comes out as `&lt;div
    /// class="row`, and a content line indented less than the closing delimiter would be a compile
    /// error. The text is inserted as raw HTML, so any edit must keep the tags balanced. Being a
    /// const, it is the identical string on every render, and the diff never finds it changed after
    /// the first render.
    /// </summary>
    private const string ContentMarkup = """
    <div class="row justify-content-center">
            <div class="col-xxl-10">
                <div class="row">
                    <div class="col-xl-9">
                        <div class="card">
                            <div class="card-body">
                                <div class="d-flex gap-4 align-items-center">
                                    <div class="flex-grow-1">
                                        <div class="text-center">
                                            <p class="text-muted text-uppercase my-2 fw-semibold">
                                                #Development Talk
                                            </p>

                                            <h4 class="fs-xxl mb-3">
                                                What's the best JavaScript framework in 2025?
                                            </h4>
                                        </div>

                                        <div class="fs-sm">
                                            <p>With the ever-evolving front-end landscape, JavaScript frameworks are at the
                                                heart of most web development stacks. In 2025, options like React, Vue 3,
                                                Angular, Svelte, SolidJS, and even newer players continue to battle for
                                                dominance in terms of performance, developer experience, ecosystem, and
                                                community support.</p>
                                            <p>React remains a popular choice due to its strong community, wide adoption,
                                                and extensive tooling, while Vue 3 continues to grow thanks to its
                                                approachable syntax and composition API. On the other hand, Svelte and
                                                SolidJS are gaining attention for their compile-time optimization and
                                                ultra-fast runtime performance.</p>
                                            <p>We'd love to hear your experience: Which framework do you use and why? Are
                                                you prioritizing performance, learning curve, community support, or
                                                integration capabilities? Share your insights, real-world comparisons, and
                                                predictions for the future!</p>
                                        </div>
                                    </div>


                                </div>

                                <p
                                    class="d-flex flex-wrap gap-3 text-muted mt-3 mb-0 pb-3 align-items-center justify-content-between fs-sm">
                                    <span class="d-flex align-items-center gap-2">
                                        <img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="avatar-5"
                                            class="img-fluid avatar-sm rounded">
                                        <span class="text-body"><a href="#!"
                                                class="link-reset fw-semibold lh-sm d-block">James Milton</a>
                                            <span class="text-muted small">1 hour ago</span></span>
                                    </span>
                                    <span><i class="ti ti-message-reply"></i> <a href="#!" class="link-reset">Answers:
                                            45</a></span>
                                    <span><i class="ti ti-clock"></i> Ends in: 3 days</span>
                                    <span><i class="ti ti-users"></i> Votes: 732</span>
                                </p>

                                <div class="border-bottom border-dashed mb-3"></div>

                                <form action="#" class="mb-3">
                                    <div class="mb-3">
                                        <textarea class="form-control bg-light-subtle" id="form-control-textarea"
                                            rows="4" placeholder="Enter your messages..."></textarea>
                                    </div>
                                    <div class="text-end">
                                        <button type="submit" class="btn btn-secondary">Submit <i
                                                class="ti ti-send-2 align-baseline ms-1"></i></button>
                                    </div>
                                </form>

                                <h4>Replies(15)</h4>

                                <div class="border-bottom border-dashed my-3"></div>

                                <div class="d-flex mb-2 border border-dashed rounded p-3">
                                    <div class="flex-shrink-0">
                                        <img src="/base/inspinia-blazor/images/users/user-8.jpg" alt=""
                                            class="avatar-sm rounded-circle shadow-sm">
                                    </div>
                                    <div class="flex-grow-1 ms-2">
                                        <h5 class="mb-1">Liam Carter <small class="text-muted">15 Apr 2025 · 09:20AM</small></h5>
                                        <p class="mb-2">Customers are reporting that the checkout page freezes after
                                            submitting their payment information.</p>
                                        <a href="javascript:void(0);"
                                            class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i
                                                class="ti ti-arrow-back-up fs-lg"></i> Reply
                                        </a>

                                        <div class="d-flex mt-4">
                                            <div class="flex-shrink-0">
                                                <img src="/base/inspinia-blazor/images/users/user-10.jpg" alt=""
                                                    class="avatar-sm rounded-circle shadow-sm">
                                            </div>
                                            <div class="flex-grow-1 ms-2">
                                                <h5 class="mb-1">Nina Bryant <small class="text-muted">15 Apr 2025 ·
                                                        11:47AM</small></h5>
                                                <p class="mb-2">That might be caused by the third-party payment gateway. I
                                                    recommend testing in incognito mode and checking for any JS errors in
                                                    the console.</p>
                                                <a href="javascript:void(0);"
                                                    class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i
                                                        class="ti ti-arrow-back-up fs-lg"></i> Reply
                                                </a>
                                            </div>
                                        </div>

                                        <div class="d-flex mt-4">
                                            <div class="flex-shrink-0">
                                                <img src="/base/inspinia-blazor/images/users/user-3.jpg" alt=""
                                                    class="avatar-sm rounded-circle shadow-sm">
                                            </div>
                                            <div class="flex-grow-1 ms-2">
                                                <h5 class="mb-1">Sophie Allen <small class="text-muted">16 Apr 2025 ·
                                                        10:15AM</small></h5>
                                                <p class="mb-2">We’ve noticed this issue before when the CDN cache hasn't
                                                    been cleared properly. Try purging the cache and reloading the page.
                                                </p>
                                                <a href="javascript:void(0);"
                                                    class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i
                                                        class="ti ti-arrow-back-up fs-lg"></i> Reply
                                                </a>
                                            </div>
                                        </div>
                                    </div>
                                </div>

                                <div class="d-flex mb-2 border border-dashed rounded p-3">
                                    <div class="flex-shrink-0">
                                        <img src="/base/inspinia-blazor/images/users/user-6.jpg" alt=""
                                            class="avatar-sm rounded-circle shadow-sm">
                                    </div>
                                    <div class="flex-grow-1 ms-2">
                                        <h5 class="mb-1">Daniel West <small class="text-muted">14 Apr 2025 · 04:15PM</small></h5>
                                        <p class="mb-2">You can also clear the browser cache or try a different browser. We
                                            had a similar issue with Chrome extensions interfering before.</p>
                                        <a href="javascript:void(0);"
                                            class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i
                                                class="ti ti-arrow-back-up fs-lg"></i> Reply
                                        </a>
                                    </div>
                                </div>

                                <div class="d-flex mb-3 border border-dashed rounded p-3">
                                    <div class="flex-shrink-0">
                                        <img src="/base/inspinia-blazor/images/users/user-10.jpg" alt=""
                                            class="avatar-sm rounded-circle shadow-sm">
                                    </div>
                                    <div class="flex-grow-1 ms-2">
                                        <h5 class="mb-1">Nina Bryant <small class="text-muted">16 Apr 2025 · 08:04AM</small></h5>
                                        <p>The <a href="javascript:void(0)" class="text-decoration-underline">System Status
                                                Page</a> has been updated. We're actively monitoring and will release a
                                            patch within 24 hours.</p>

                                        <a href="javascript:void(0);"
                                            class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i
                                                class="ti ti-arrow-back-up fs-lg"></i> Reply
                                        </a>

                                        <div class="d-flex mt-4">
                                            <div class="flex-shrink-0">
                                                <img src="/base/inspinia-blazor/images/users/user-6.jpg" alt=""
                                                    class="avatar-sm rounded-circle shadow-sm">
                                            </div>
                                            <div class="flex-grow-1 ms-2">
                                                <h5 class="mb-1">Daniel West <small class="text-muted">16 Apr 2025 ·
                                                        08:30AM</small></h5>
                                                <p>Thanks for the update! We'll notify the customers and let them know the
                                                    issue is being resolved.</p>
                                                <a href="javascript:void(0);"
                                                    class="badge bg-light text-muted d-inline-flex align-items-center gap-1"><i
                                                        class="ti ti-arrow-back-up fs-lg"></i> Reply
                                                </a>
                                            </div>
                                        </div>
                                    </div>
                                </div>

                                <ul class="pagination pagination-rounded pagination-boxed justify-content-center mb-0">
                                    <li class="page-item previous disabled">
                                        <a href="#" class="page-link">
                                            <i class="ti ti-chevron-left"></i>
                                        </a>
                                    </li>
                                    <li class="page-item active"><a href="#" class="page-link">1</a></li>
                                    <li class="page-item"><a href="#" class="page-link">2</a></li>
                                    <li class="page-item "><a href="#" class="page-link">3</a></li>
                                    <li class="page-item "><a href="#" class="page-link">...</a></li>
                                    <li class="page-item "><a href="#" class="page-link">5</a></li>
                                    <li class="page-item "><a href="#" class="page-link">6</a></li>
                                    <li class="page-item next">
                                        <a href="#" class="page-link">
                                            <i class="ti ti-chevron-right"></i>
                                        </a>
                                    </li>
                                </ul>
                            </div>
                        </div>
                    </div>

                    <div class="col-lg-3">
                        <button type="button" class="btn mb-3 btn-lg btn-primary w-100">Ask Question</button>

                        <div class="card">
                            <div class="card-body border-bottom border-dashed">
                                <h5 class="mb-3 text-uppercase fw-bold">Search</h5>

                                <div class="app-search">
                                    <input type="text" class="form-control bg-light-subtle" placeholder="Search issues...">
                                    <i data-lucide="search" class="app-search-icon text-muted"></i>
                                </div>
                            </div>
                            <div class="card-body border-bottom border-dashed">
                                <h5 class="mb-3 text-uppercase fw-bold">Category:</h5>

                                <ul class="list-group list-group-flush fs-sm">
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Development
                                            Talk</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">AI &
                                            Ethics</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Product
                                            Design</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Career
                                            Growth</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Open
                                            Source</a></li>
                                </ul>
                            </div>
                            <div class="card-body border-bottom border-dashed">
                                <h5 class="mb-3 text-uppercase fw-bold">Popular Questions:</h5>

                                <ul class="list-group list-group-flush fs-sm">
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Unlocking the
                                            Secrets of Modern UI Design</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">How to Build a
                                            Portfolio with Tailwind CSS</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Boost
                                            Productivity with These Web Dev Tools</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">The Future of
                                            Frontend: Trends to Watch in 2025</a></li>
                                    <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Essential Tips
                                            for Clean and Maintainable Code</a></li>
                                </ul>
                            </div>
                            <div class="card-body">
                                <h5 class="mb-3 text-uppercase fw-bold">Popular Tags:</h5>
                                <div class="d-flex flex-wrap gap-1">
                                    <a class="btn btn-light btn-sm" href="#">Web Design</a>
                                    <a class="btn btn-light btn-sm" href="#">Frontend</a>
                                    <a class="btn btn-light btn-sm" href="#">Tailwind CSS</a>
                                    <a class="btn btn-light btn-sm" href="#">JavaScript</a>
                                    <a class="btn btn-light btn-sm" href="#">React</a>
                                    <a class="btn btn-light btn-sm" href="#">Startup</a>
                                    <a class="btn btn-light btn-sm" href="#">DevTools</a>
                                    <a class="btn btn-light btn-sm" href="#">Open Source</a>
                                    <a class="btn btn-light btn-sm" href="#">Performance</a>
                                    <a class="btn btn-light btn-sm" href="#">UX/UI</a>
                                    <a class="btn btn-light btn-sm" href="#">SEO</a>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
    </div>
    """;

    /// <summary>
    /// Blazor sets this property after constructing the component and before any lifecycle method
    /// runs. Property injection works on non-public properties as long as they have a setter. It is
    /// only read in OnAfterRenderAsync, where JS interop is available.
    /// </summary>
    [Inject]
    IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Overrides the render method directly instead of generating it from markup. The integer
    /// passed first to each builder call is a sequence number. These numbers must be literal,
    /// increasing constants tied to their source position, so the diff can match frames between
    /// renders. Computing them, for instance from a loop counter, would make the renderer treat
    /// unchanged frames as new.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Every OpenElement needs its matching CloseElement at the end of this method. Attributes
        // must be added right after the open call and before any child frame. So the class
        // attribute has to stay ahead of the breadcrumb component, or the builder rejects it.
        builder.OpenElement(0, "div");
        // Applies the layout class to the single outer element, which holds both the breadcrumb
        // and the markup block.
        builder.AddAttribute(1, "class", "container-fluid");
        // The breadcrumb is opened as a child component frame inside the div. It renders before
        // the content markup because frames are emitted in the order they are added.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Parameter names are matched by string at runtime, not checked at compile time. Renaming
        // a parameter property on the breadcrumb component would therefore only show up when the
        // page renders.
        builder.AddComponentParameter(3, "Title", "Forum Post");
        // Same name-based matching as the title. Both values are constant strings, so the
        // breadcrumb receives identical parameters on every render and sees no changes.
        builder.AddComponentParameter(4, "SubTitle", "Apps");
        // Ends the component frame. Parameters added after this point would no longer belong to
        // the breadcrumb.
        builder.CloseComponent();
        // Inserts the whole constant as one unencoded markup frame with its own sequence number.
        // The browser gets the raw HTML, and a re-render with the same string leaves that DOM
        // subtree untouched.
        builder.AddMarkupContent(5, ContentMarkup);
        // Closes the container div opened with sequence 0. The open and close calls must stay
        // balanced, or the render tree is malformed.
        builder.CloseElement();
    }

    /// <summary>
    /// Runs after each render has been applied to the browser DOM. With prerendering on, it does
    /// not run during the static prerender pass, because there is no browser connection for JS
    /// interop then. The first call with firstRender true comes once the interactive circuit has
    /// rendered the component.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Limits the script calls to the component's first interactive render. Later re-renders,
        // such as those triggered by StateHasChanged, skip the block instead of calling the same
        // functions again on a DOM they have already seen.
        if (firstRender)
        {
            // The identifier is looked up from the browser's global scope. Awaiting it means the
            // next call starts only after this one's promise settles. If the function is missing
            // or throws, a JSException surfaces here and the second call never runs.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Called second, after the first call completes, so it sees whatever state the first
            // left behind. Swapping the two lines changes that order.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// RenderModeAttribute is abstract and exposes its mode only through the Mode property, so a
    /// subclass is needed to name a mode in attribute form. The class-level attribute on the
    /// component refers to this nested type, which has the same effect as a render-mode directive
    /// in Razor markup. Because the class is private and nested, it does not add a public attribute
    /// type for other components to use.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the shared interactive server mode, which prerenders by default. The page first
        /// arrives as static HTML and then becomes interactive over a server circuit. From that
        /// point OnAfterRenderAsync and the injected JS runtime can reach the browser.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
