/*
 * Renders a fixed forum listing page at its route: a breadcrumb component followed by one large
 * block of static HTML. Once the page is interactive, it also runs two JavaScript functions a
 * single time. The component keeps no state, so BuildRenderTree emits the same frames on every
 * render. The only runtime work is in OnAfterRenderAsync, which relies on the injected IJSRuntime
 * and on the page's scripts defining both named functions. The nested attribute class sets the
 * interactive server render mode, which gives the component the live connection that its
 * JavaScript calls need.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.OtherApps;

/// <summary>
/// Applying the nested RenderModeAttribute subclass has the same effect as declaring the
/// InteractiveServer render mode for the page. The component then runs on the server and stays
/// connected to the browser, which is what makes the JavaScript calls in OnAfterRenderAsync
/// possible. Removing this attribute would leave the page statically rendered, and those calls
/// would then never run.
/// </summary>
[ForumView.InteractiveServerRenderModeAttribute]
[Route("/blazor/templates/forum-view")]
public class ForumView : ComponentBase
{
    #region Values & Properties

    /// <summary>
    /// Filled in by dependency injection before any lifecycle method runs, so OnAfterRenderAsync
    /// can use it without a null check. It is the only dependency the component has.
    /// </summary>
    [Inject]
    IJSRuntime JsRuntime { get; set; }

    #endregion
    #region Initialize

    /// <summary>
    /// After-render callbacks are not invoked during prerendering, so JavaScript interop is placed
    /// here rather than in OnInitialized or OnParametersSet. By the time this method runs, the
    /// browser has the rendered markup and an interactive connection exists.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only on the first render of this component instance. Both scripts
        // therefore run once per page visit, not again on every later re-render. A new component
        // instance, for example after navigating away and back, runs them again.
        if (firstRender)
        {
            // Calls the global JavaScript function by name and waits for it to finish. If the
            // function is not defined in the page, InvokeVoidAsync fails with a JSException, which
            // propagates out of this method. In that case the second call below never runs.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Because each call is awaited in turn, this function starts only after the previous
            // one has completed. Any setup that the first function performs is therefore in place
            // before this one runs.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    #endregion
    #region Rendering

    /// <summary>
    /// Builds the render tree by hand instead of from Razor markup. The sequence numbers 0 to 6 are
    /// fixed literals tied to their position in this method. The diffing algorithm matches frames
    /// between renders by these numbers, so they must stay constant and increase through the
    /// method. Reusing a number or computing one at runtime would break change detection.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outer wrapper element. Every frame added after this, up to the CloseElement at the end,
        // becomes a child of this div.
        builder.OpenElement(0, "div");
        // Attributes must be added right after OpenElement, before any child content. Adding one
        // after a child frame is an error in the render tree builder.
        builder.AddAttribute(1, "class", "container-fluid");

        // The breadcrumb is rendered as a child component inside the wrapper div. It receives its
        // two values as component parameters, not as HTML attributes.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Parameter names are matched as strings against the PageBreadcrumb component's parameter
        // properties. Renaming a property there without updating this string breaks the match.
        builder.AddComponentParameter(3, "Title", "Forum");
        // Like Title, this is passed as a literal string on every render. Since the value never
        // changes, the child has no new parameter value to react to after the first render.
        builder.AddComponentParameter(4, "SubTitle", "Apps");
        // Ends the component frame. It must pair with OpenComponent before any sibling content is
        // added.
        builder.CloseComponent();

        // Adds literal whitespace between the breadcrumb and the HTML block. This reproduces the
        // spacing a Razor template would produce in the output.
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // The markup is inserted as raw HTML without escaping. The diff compares it as one frame,
        // and because the string is a constant, re-renders produce no DOM changes for it. The
        // block contains no Blazor event bindings, so its button, search input and links behave as
        // plain HTML.
        builder.AddMarkupContent(6, ForumMarkup);

        // Closes the div opened with sequence 0. Every OpenElement must have a matching
        // CloseElement, or the render tree is malformed.
        builder.CloseElement();
    }

    /// <summary>
    /// Nested and private so that only this component uses it. RenderModeAttribute is abstract; the
    /// only thing a subclass supplies is the Mode property.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the shared InteractiveServer instance, so every use of the attribute reports the
        /// same render mode.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }

    /// <summary>
    /// A raw string literal. Its closing quotes sit at column zero, so no indentation is removed
    /// from the content, and every line keeps its leading spaces in the output. Quotes and
    /// ampersands inside need no C# escaping. As HTML, though, it is sent to the browser exactly as
    /// written. The block holds six question cards, a pagination list whose links all point to "#",
    /// and a sidebar with search, categories, popular questions and tags. The title links use the
    /// relative href "forum-post", which the browser resolves against the document's base URL.
    /// </summary>
    private const string ForumMarkup = """
<div class="row justify-content-center"><div class="col-xxl-10"><div class="row"><div class="col-xl-9"><h4 class="mb-3">All Questions</h4>
                    <div class="card mb-1"><div class="card-body"><div class="d-flex gap-4 align-items-center"><div class="flex-grow-1"><p class="text-muted text-uppercase mb-2 fw-semibold">
                                        Development Talk
                                    </p>

                                    <h4 class="fs-lg mb-2"><a href="forum-post" class="link-reset">What's the best JavaScript
                                            framework in 2025?</a></h4>

                                    
                                    <p class="text-muted mb-0">
                                        With so many frameworks available, developers often debate which one offers the
                                        best balance of performance, scalability, and ease of use. Share your thoughts!
                                    </p></div></div></div> 
                        <div class="card-footer"><p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm"><span class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="avatar-5" class="img-fluid avatar-sm rounded">
                                    <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">James Milton</a>
                                        <span class="text-muted small">1 hour ago</span></span></span>
                                <span><i class="ti ti-message-reply"></i> <a href="#!" class="link-reset">Answers: 45</a></span>
                                <span><i class="ti ti-clock"></i> Ends in: 3 days</span>
                                <span><i class="ti ti-users"></i> Votes: 732</span>
                                <span class="d-flex align-items-center gap-1"><span class="badge text-bg-success">New</span></span></p></div></div> 

                    <div class="card mb-1"><div class="card-body"><div class="d-flex gap-4 align-items-center"><div class="flex-grow-1"><p class="text-muted text-uppercase mb-2 fw-semibold">AI & Ethics</p>
                                    <h4 class="fs-lg mb-2"><a href="forum-post" class="link-reset">Should AI tools be regulated by
                                            governments?</a></h4>
                                    <p class="text-muted mb-0">
                                        As AI becomes more powerful, discussions around ethics and control are growing.
                                        What’s your take on government involvement?
                                    </p></div></div></div>
                        <div class="card-footer"><p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm"><span class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="avatar-8" class="img-fluid avatar-sm rounded">
                                    <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Amira Lee</a>
                                        <span class="text-muted small">2 hours ago</span></span></span>
                                <span><i class="ti ti-message-reply"></i> <a href="#!" class="link-reset">Answers: 62</a></span>
                                <span><i class="ti ti-clock"></i> Ends in: 4 days</span>
                                <span><i class="ti ti-users"></i> Votes: 894</span>
                                <span class="d-flex align-items-center gap-1"><span class="badge text-bg-warning">23</span></span></p></div></div>

                    <div class="card mb-1"><div class="card-body"><div class="d-flex gap-4 align-items-center"><div class="flex-grow-1"><p class="text-muted text-uppercase mb-2 fw-semibold">Product Design</p>
                                    <h4 class="fs-lg mb-2"><a href="forum-post" class="link-reset">Is minimalism still relevant in
                                            modern UI design?</a></h4>
                                    <p class="text-muted mb-0">
                                        Clean interfaces have been a trend for years, but some argue they now lack
                                        innovation. What’s your opinion?
                                    </p></div></div></div>
                        <div class="card-footer"><p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm"><span class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="avatar-2" class="img-fluid avatar-sm rounded">
                                    <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Liam Carter</a>
                                        <span class="text-muted small">3 hours ago</span></span></span>
                                <span><i class="ti ti-message-reply"></i> <a href="#!" class="link-reset">Answers: 31</a></span>
                                <span><i class="ti ti-clock"></i> Ends in: 2 days</span>
                                <span><i class="ti ti-users"></i> Votes: 410</span>
                                <span class="d-flex align-items-center gap-1"><span class="badge text-bg-info">8</span></span></p></div></div>

                    <div class="card mb-1"><div class="card-body"><div class="d-flex gap-4 align-items-center"><div class="flex-grow-1"><p class="text-muted text-uppercase mb-2 fw-semibold">Career Growth</p>
                                    <h4 class="fs-lg mb-2"><a href="forum-post" class="link-reset">What’s better for growth: startups
                                            or large companies?</a></h4>
                                    <p class="text-muted mb-0">
                                        Both have pros and cons—startups offer agility, while big companies provide
                                        stability. Which helped your career most?
                                    </p></div></div></div>
                        <div class="card-footer"><p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm"><span class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="avatar-6" class="img-fluid avatar-sm rounded">
                                    <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Noah Bennett</a>
                                        <span class="text-muted small">5 hours ago</span></span></span>
                                <span><i class="ti ti-message-reply"></i> <a href="#!" class="link-reset">Answers: 50</a></span>
                                <span><i class="ti ti-clock"></i> Ends in: 1 day</span>
                                <span><i class="ti ti-users"></i> Votes: 612</span>
                                <span class="d-flex align-items-center gap-1"><span class="badge text-bg-primary">12</span></span></p></div></div>

                    <div class="card mb-1"><div class="card-body"><div class="d-flex gap-4 align-items-center"><div class="flex-grow-1"><p class="text-muted text-uppercase mb-2 fw-semibold">DevOps</p>
                                    <h4 class="fs-lg mb-2"><a href="forum-post" class="link-reset">CI/CD or traditional release
                                            cycles: what works better?</a></h4>
                                    <p class="text-muted mb-0">
                                        Continuous deployment speeds up delivery, but some teams prefer slower, stable
                                        releases. What’s your team's approach?
                                    </p></div></div></div>
                        <div class="card-footer"><p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm"><span class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="avatar-4" class="img-fluid avatar-sm rounded">
                                    <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Sofia Kim</a>
                                        <span class="text-muted small">8 hours ago</span></span></span>
                                <span><i class="ti ti-message-reply"></i> <a href="#!" class="link-reset">Answers: 76</a></span>
                                <span><i class="ti ti-clock"></i> Ends in: 6 days</span>
                                <span><i class="ti ti-users"></i> Votes: 1,005</span>
                                <span class="d-flex align-items-center gap-1"><span class="badge text-bg-secondary">18</span></span></p></div></div>

                    <div class="card"><div class="card-body"><div class="d-flex gap-4 align-items-center"><div class="flex-grow-1"><p class="text-muted text-uppercase mb-2 fw-semibold">Open Source</p>
                                    <h4 class="fs-lg mb-2"><a href="forum-post" class="link-reset">What’s the best way to start
                                            contributing to open source?</a></h4>
                                    <p class="text-muted mb-0">
                                        Many developers want to join the open-source movement but don’t know where to
                                        begin. What advice would you give?
                                    </p></div></div></div>
                        <div class="card-footer"><p class="d-flex flex-wrap gap-3 text-muted mb-0 align-items-center justify-content-between fs-sm"><span class="d-flex align-items-center gap-2"><img src="/base/inspinia-blazor/images/users/user-1.jpg" alt="avatar-1" class="img-fluid avatar-sm rounded">
                                    <span><a href="#!" class="link-dark fw-semibold lh-sm d-block">Daniel Reed</a>
                                        <span class="text-muted small">12 minutes ago</span></span></span>
                                <span><i class="ti ti-message-reply"></i> <a href="#!" class="link-reset">Answers: 39</a></span>
                                <span><i class="ti ti-clock"></i> Ends in: 7 days</span>
                                <span><i class="ti ti-users"></i> Votes: 558</span>
                                <span class="d-flex align-items-center gap-1"><span class="badge text-bg-dark">7</span></span></p></div></div>

                    <ul class="pagination pagination-rounded pagination-boxed justify-content-center"><li class="page-item previous disabled"><a href="#" class="page-link"><i class="ti ti-chevron-left"></i></a></li>
                        <li class="page-item active"><a href="#" class="page-link">1</a></li>
                        <li class="page-item"><a href="#" class="page-link">2</a></li>
                        <li class="page-item "><a href="#" class="page-link">3</a></li>
                        <li class="page-item "><a href="#" class="page-link">...</a></li>
                        <li class="page-item "><a href="#" class="page-link">5</a></li>
                        <li class="page-item "><a href="#" class="page-link">6</a></li>
                        <li class="page-item next"><a href="#" class="page-link"><i class="ti ti-chevron-right"></i></a></li></ul></div> 

                <div class="col-lg-3"><button type="button" class="btn mb-3 btn-lg btn-primary w-100">Ask Question</button>

                    <div class="card"><div class="card-body border-bottom border-dashed"><h5 class="mb-3 text-uppercase fw-bold">Search</h5>

                            <div class="app-search"><input type="text" class="form-control bg-light-subtle" placeholder="Search issues...">
                                <i data-lucide="search" class="app-search-icon text-muted"></i></div></div>
                        <div class="card-body border-bottom border-dashed"><h5 class="mb-3 text-uppercase fw-bold">Category:</h5>

                            <ul class="list-group list-group-flush fs-sm"><li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Development
                                        Talk</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">AI &
                                        Ethics</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Product
                                        Design</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Career
                                        Growth</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Open
                                        Source</a></li></ul></div>
                        <div class="card-body border-bottom border-dashed"><h5 class="mb-3 text-uppercase fw-bold">Popular Questions:</h5>

                            <ul class="list-group list-group-flush fs-sm"><li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Unlocking the
                                        Secrets of Modern UI Design</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">How to Build a
                                        Portfolio with Tailwind CSS</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Boost
                                        Productivity with These Web Dev Tools</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">The Future of
                                        Frontend: Trends to Watch in 2025</a></li>
                                <li class="list-group-item ps-0"><a href="#" class="link-reset fw-medium">Essential Tips
                                        for Clean and Maintainable Code</a></li></ul></div>
                        <div class="card-body"><h5 class="mb-3 text-uppercase fw-bold">Popular Tags:</h5>
                            <div class="d-flex flex-wrap gap-1"><a class="btn btn-light btn-sm" href="#">Web Design</a>
                                <a class="btn btn-light btn-sm" href="#">Frontend</a>
                                <a class="btn btn-light btn-sm" href="#">Tailwind CSS</a>
                                <a class="btn btn-light btn-sm" href="#">JavaScript</a>
                                <a class="btn btn-light btn-sm" href="#">React</a>
                                <a class="btn btn-light btn-sm" href="#">Startup</a>
                                <a class="btn btn-light btn-sm" href="#">DevTools</a>
                                <a class="btn btn-light btn-sm" href="#">Open Source</a>
                                <a class="btn btn-light btn-sm" href="#">Performance</a>
                                <a class="btn btn-light btn-sm" href="#">UX/UI</a>
                                <a class="btn btn-light btn-sm" href="#">SEO</a></div></div></div></div></div></div></div>
""";

    #endregion
}
