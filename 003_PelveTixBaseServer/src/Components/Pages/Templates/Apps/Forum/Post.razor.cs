/*
 * Renders a fixed forum post page as a Blazor component by building its render tree by hand, in
 * the form the Razor compiler emits. The page is framed by shared layout components (top bar, side
 * navigation, breadcrumb, footer, customizer). The post, replies, reply form, pagination and
 * sidebar are static HTML strings. The only value computed at render time is the current year in
 * the heading. Once the component is running interactively on the server, it calls two global
 * JavaScript functions once, in a fixed order, after its first render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Forum
{
    /// <summary>
    /// Binds the component to this fixed path; the template has no route parameters, so nothing
    /// from the URL reaches the component.
    /// </summary>
    [Route("/blazor/apps/forum/post")]
    [Post.InteractiveServerRenderMode]
    public class Post : ComponentBase
    {
        /// <summary>
        /// The framework fills this non-public property from dependency injection before any
        /// lifecycle method runs. It is used only in OnAfterRenderAsync, where browser interop is
        /// available.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// The sequence numbers passed to each builder call must stay constant per call site and
        /// increase through the method, because the renderer diffs trees by them. Add new frames
        /// with numbers that do not reuse existing ones. Every OpenElement or OpenComponent must be
        /// matched by a Close call in nesting order, or the tree is malformed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The outermost wrapper div is closed near the end of the method, just before the
            // Customizer, so the Customizer sits outside the wrapper at the root of the output.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "wrapper");

            // Topbar and Sidenav are opened and closed immediately with no parameters, so they
            // render only their own defaults.
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();
            // Whitespace-only markup frames keep the indentation of the Razor source between
            // sibling elements. Removing them changes only the spacing between inline content.
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Sidenav>(4);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            // The content-page div holds both the container-fluid and the Footer. The container is
            // closed first, so the footer falls outside the fluid container but stays inside the
            // content area.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "content-page");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container-fluid");

            // Parameters are matched to the child component by string name, so these names must
            // match public parameter properties on PageBreadcrumb exactly. An unknown name makes
            // the renderer throw when it sets the parameters.
            builder.OpenComponent<PageBreadcrumb>(10);
            builder.AddComponentParameter(11, "SubTitle", "Apps");
            builder.AddComponentParameter(12, "Title", "Forum Post");
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n\r\n            ");

            // This opens the centered row, its column and the inner row. The inner row later holds
            // the main card column and the sidebar column as siblings.
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "row justify-content-center");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col-xxl-10");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "row");

            // The main column holds a card whose body contains everything from the post heading
            // down to the pagination list.
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col-xl-9");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "card");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "card-body");

            // These three nested divs frame the heading; the text-center div is closed right after
            // the heading h4, and the flex-grow-1 div stays open for the post text.
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "d-flex gap-4 align-items-center");
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "flex-grow-1");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "text-center");
            builder.AddMarkupContent(32, "<p class=\"text-muted text-uppercase my-2 fw-semibold\">#Development Talk\r\n                                                </p>\r\n                                                ");
            // The heading is split into markup, a dynamic value and markup. Only the middle part
            // is a text frame, so the renderer updates just the year and leaves the literal text
            // untouched.
            builder.OpenElement(33, "h4");
            builder.AddAttribute(34, "class", "fs-xxl mb-3");
            builder.AddMarkupContent(35, "\r\n                                                    What's the best JavaScript framework in\r\n                                                    ");
            // The year comes from the local clock of the process doing the rendering, which is the
            // server under this render mode. The int is converted to text and HTML-encoded. It is
            // evaluated again on every render, including once during prerender and once after the
            // interactive circuit starts.
            builder.AddContent(36, DateTime.Now.Year);
            builder.AddMarkupContent(37, "\r\n                                                    ?\r\n                                                ");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(38, "\r\n                                            \r\n                                            ");
            // Markup frames are inserted as raw HTML without encoding or diffing of their inner
            // content. Editing the text inside is therefore safe for the diff, but the string must
            // stay well-formed HTML.
            builder.AddMarkupContent(39, "<div class=\"fs-sm\"><p>\r\n                                                    With the ever-evolving front-end landscape, JavaScript frameworks\r\n                                                    are at the heart of most web development stacks. In 2025, options\r\n                                                    like React, Vue 3, Angular, Svelte, SolidJS, and even newer players\r\n                                                    continue to battle\r\n                                                    for dominance in terms of performance, developer experience,\r\n                                                    ecosystem, and community support.\r\n                                                </p>\r\n                                                <p>\r\n                                                    React remains a popular choice due to its strong community, wide\r\n                                                    adoption, and extensive tooling, while Vue 3 continues to grow\r\n                                                    thanks to its approachable syntax and composition API. On the other\r\n                                                    hand, Svelte and SolidJS\r\n                                                    are gaining attention for their compile-time optimization and\r\n                                                    ultra-fast runtime performance.\r\n                                                </p>\r\n                                                <p>\r\n                                                    We'd love to hear your experience: Which framework do you use and\r\n                                                    why? Are you prioritizing performance, learning curve, community\r\n                                                    support, or integration capabilities? Share your insights,\r\n                                                    real-world comparisons, and\r\n                                                    predictions for the future!\r\n                                                </p></div>");
            // Closes the flex-grow-1 div and then the d-flex row, returning to the card body for
            // the metadata, form and replies that follow.
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(40, "\r\n                                    ");

            // The author line, counters and dashed divider are literal text. None of the numbers
            // shown are computed or bound to data.
            builder.AddMarkupContent(41, "<p class=\"d-flex flex-wrap gap-3 text-muted mt-3 mb-0 pb-3 align-items-center justify-content-between fs-sm\"><span class=\"d-flex align-items-center gap-2\"><img alt=\"avatar-5\" class=\"img-fluid avatar-sm rounded\" src=\"/base/inspinia-blazor/images/users/user-5.jpg\">\r\n                                            <span class=\"text-body\"><a class=\"link-reset fw-semibold lh-sm d-block\" href=\"#!\">James\r\n                                                    Milton</a>\r\n                                                <span class=\"text-muted small\">1 hour ago</span></span></span>\r\n                                        <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-messages\"></i>\r\n                                            <a class=\"link-reset\" href=\"#!\">Answers: 45</a></span>\r\n                                        <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-clock\"></i>\r\n                                            Ends in: 3 days\r\n                                        </span>\r\n                                        <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-users\"></i>\r\n                                            Votes: 732\r\n                                        </span></p>\r\n                                    <div class=\"border-bottom border-dashed mb-3\"></div>\r\n                                    ");

            // This form has no event handlers or bindings attached through the builder, so the
            // component never reads the textarea. A submit is handled by the browser as plain HTML
            // against the "#" action.
            builder.AddMarkupContent(42, "<form action=\"#\" class=\"mb-3\"><div class=\"mb-3\"><textarea class=\"form-control bg-light-subtle\" id=\"form-control-textarea\" placeholder=\"Enter your messages...\" rows=\"4\"></textarea></div>\r\n                                        <div class=\"text-end\"><button class=\"btn btn-secondary\" type=\"submit\">\r\n                                                Submit\r\n                                                <i class=\"ti ti-send-2 align-baseline ms-1\"></i></button></div></form>\r\n                                    ");

            // The reply count in this heading is literal text; it is not derived from the reply
            // blocks rendered below.
            builder.AddMarkupContent(43, "<h4>Replies(15)</h4>\r\n                                    <div class=\"border-bottom border-dashed my-3\"></div>\r\n                                    ");

            // Each reply block is one markup frame, with nested answers inlined as child flex
            // rows. Adding or removing a reply means editing or adding a whole string, with a new
            // sequence number.
            builder.AddMarkupContent(44, "<div class=\"d-flex mb-2 border border-dashed rounded p-3\"><div class=\"flex-shrink-0\"><img alt class=\"avatar-sm rounded-circle shadow-sm\" src=\"/base/inspinia-blazor/images/users/user-8.jpg\"></div>\r\n                                        <div class=\"flex-grow-1 ms-2\"><h5 class=\"mb-1\">\r\n                                                Liam Carter\r\n                                                <small class=\"text-muted\">15 Apr 2025 · 09:20AM</small></h5>\r\n                                            <p class=\"mb-2\">Customers are reporting that the checkout page freezes after\r\n                                                submitting their payment information.</p>\r\n                                            <a class=\"badge bg-light text-muted d-inline-flex align-items-center gap-1\" href=\"javascript:void(0);\"><i class=\"ti ti-corner-up-left fs-lg\"></i>\r\n                                                Reply\r\n                                            </a>\r\n                                            <div class=\"d-flex mt-4\"><div class=\"flex-shrink-0\"><img alt class=\"avatar-sm rounded-circle shadow-sm\" src=\"/base/inspinia-blazor/images/users/user-10.jpg\"></div>\r\n                                                <div class=\"flex-grow-1 ms-2\"><h5 class=\"mb-1\">\r\n                                                        Nina Bryant\r\n                                                        <small class=\"text-muted\">15 Apr 2025 · 11:47AM</small></h5>\r\n                                                    <p class=\"mb-2\">That might be caused by the third-party payment\r\n                                                        gateway. I recommend testing in incognito mode and checking for\r\n                                                        any JS errors in the console.</p>\r\n                                                    <a class=\"badge bg-light text-muted d-inline-flex align-items-center gap-1\" href=\"javascript:void(0);\"><i class=\"ti ti-corner-up-left fs-lg\"></i>\r\n                                                        Reply\r\n                                                    </a></div></div>\r\n                                            <div class=\"d-flex mt-4\"><div class=\"flex-shrink-0\"><img alt class=\"avatar-sm rounded-circle shadow-sm\" src=\"/base/inspinia-blazor/images/users/user-3.jpg\"></div>\r\n                                                <div class=\"flex-grow-1 ms-2\"><h5 class=\"mb-1\">\r\n                                                        Sophie Allen\r\n                                                        <small class=\"text-muted\">16 Apr 2025 · 10:15AM</small></h5>\r\n                                                    <p class=\"mb-2\">We’ve noticed this issue before when the CDN cache\r\n                                                        hasn't been cleared properly. Try purging the cache and\r\n                                                        reloading the page.</p>\r\n                                                    <a class=\"badge bg-light text-muted d-inline-flex align-items-center gap-1\" href=\"javascript:void(0);\"><i class=\"ti ti-corner-up-left fs-lg\"></i>\r\n                                                        Reply\r\n                                                    </a></div></div></div></div>\r\n                                    ");

            builder.AddMarkupContent(45, "<div class=\"d-flex mb-2 border border-dashed rounded p-3\"><div class=\"flex-shrink-0\"><img alt class=\"avatar-sm rounded-circle shadow-sm\" src=\"/base/inspinia-blazor/images/users/user-6.jpg\"></div>\r\n                                        <div class=\"flex-grow-1 ms-2\"><h5 class=\"mb-1\">\r\n                                                Daniel West\r\n                                                <small class=\"text-muted\">14 Apr 2025 · 04:15PM</small></h5>\r\n                                            <p class=\"mb-2\">You can also clear the browser cache or try a different\r\n                                                browser. We had a similar issue with Chrome extensions interfering\r\n                                                before.</p>\r\n                                            <a class=\"badge bg-light text-muted d-inline-flex align-items-center gap-1\" href=\"javascript:void(0);\"><i class=\"ti ti-corner-up-left fs-lg\"></i>\r\n                                                Reply\r\n                                            </a></div></div>\r\n                                    ");

            builder.AddMarkupContent(46, "<div class=\"d-flex mb-3 border border-dashed rounded p-3\"><div class=\"flex-shrink-0\"><img alt class=\"avatar-sm rounded-circle shadow-sm\" src=\"/base/inspinia-blazor/images/users/user-10.jpg\"></div>\r\n                                        <div class=\"flex-grow-1 ms-2\"><h5 class=\"mb-1\">\r\n                                                Nina Bryant\r\n                                                <small class=\"text-muted\">16 Apr 2025 · 08:04AM</small></h5>\r\n                                            <p>\r\n                                                The\r\n                                                <a class=\"text-decoration-underline\" href=\"/javascript:void(0)\">System\r\n                                                    Status Page</a>\r\n                                                has been updated. We're actively monitoring and will release a patch\r\n                                                within 24 hours.\r\n                                            </p>\r\n                                            <a class=\"badge bg-light text-muted d-inline-flex align-items-center gap-1\" href=\"javascript:void(0);\"><i class=\"ti ti-corner-up-left fs-lg\"></i>\r\n                                                Reply\r\n                                            </a>\r\n                                            <div class=\"d-flex mt-4\"><div class=\"flex-shrink-0\"><img alt class=\"avatar-sm rounded-circle shadow-sm\" src=\"/base/inspinia-blazor/images/users/user-6.jpg\"></div>\r\n                                                <div class=\"flex-grow-1 ms-2\"><h5 class=\"mb-1\">\r\n                                                        Daniel West\r\n                                                        <small class=\"text-muted\">16 Apr 2025 · 08:30AM</small></h5>\r\n                                                    <p>Thanks for the update! We'll notify the customers and let them\r\n                                                        know the issue is being resolved.</p>\r\n                                                    <a class=\"badge bg-light text-muted d-inline-flex align-items-center gap-1\" href=\"javascript:void(0);\"><i class=\"ti ti-corner-up-left fs-lg\"></i>\r\n                                                        Reply\r\n                                                    </a></div></div></div></div>\r\n                                    ");

            // The pagination links point to javascript void targets and carry no handlers, so the
            // active page marker is fixed in the markup.
            builder.AddMarkupContent(47, "<ul class=\"pagination pagination-rounded pagination-boxed justify-content-center mb-0\"><li class=\"page-item\"><a aria-label=\"Previous\" class=\"page-link\" href=\"javascript: void(0);\"><i class=\"ti ti-chevron-left align-middle fs-lg\"></i></a></li>\r\n                                        <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">1</a></li>\r\n                                        <li class=\"page-item active\"><a class=\"page-link\" href=\"javascript: void(0);\">2</a></li>\r\n                                        <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">3</a></li>\r\n                                        <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">4</a></li>\r\n                                        <li class=\"page-item\"><a class=\"page-link\" href=\"javascript: void(0);\">5</a></li>\r\n                                        <li class=\"page-item\"><a aria-label=\"Next\" class=\"page-link\" href=\"javascript: void(0);\"><i class=\"ti ti-chevron-right align-middle fs-lg\"></i></a></li></ul>");
            // These three closes end the card body, the card and the main column, in that order,
            // so the sidebar that follows is a sibling column in the same row.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(48, "\r\n                        \r\n                        ");

            // The whole sidebar column, with its search box, category list, popular questions and
            // tags, is one static markup frame. The Ask Question button and the search input have
            // no handlers or bindings here.
            builder.AddMarkupContent(49, "<div class=\"col-lg-3\"><button class=\"btn mb-3 btn-lg btn-primary w-100\" type=\"button\">Ask Question</button>\r\n                            <div class=\"card\"><div class=\"card-body border-bottom border-dashed\"><h5 class=\"mb-3 text-uppercase fw-bold\">Search</h5>\r\n                                    <div class=\"app-search\"><input class=\"form-control bg-light-subtle\" placeholder=\"Search issues...\" type=\"text\">\r\n                                        <i class=\"ti ti-search app-search-icon text-muted\"></i></div></div>\r\n                                <div class=\"card-body border-bottom border-dashed\"><h5 class=\"mb-3 text-uppercase fw-bold\">Category:</h5>\r\n                                    <ul class=\"list-group list-group-flush fs-sm\"><li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">Development Talk</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">AI &amp; Ethics</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">Product Design</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">Career Growth</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">Open Source</a></li></ul></div>\r\n                                <div class=\"card-body border-bottom border-dashed\"><h5 class=\"mb-3 text-uppercase fw-bold\">Popular Questions:</h5>\r\n                                    <ul class=\"list-group list-group-flush fs-sm\"><li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">Unlocking the Secrets of Modern UI\r\n                                                Design</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">How to Build a Portfolio with\r\n                                                Tailwind CSS</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">Boost Productivity with These Web\r\n                                                Dev Tools</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">The Future of Frontend: Trends to\r\n                                                Watch in 2025</a></li>\r\n                                        <li class=\"list-group-item ps-0\"><a class=\"link-reset fw-medium\" href=\"#\">Essential Tips for Clean and\r\n                                                Maintainable Code</a></li></ul></div>\r\n                                <div class=\"card-body\"><h5 class=\"mb-3 text-uppercase fw-bold\">Popular Tags:</h5>\r\n                                    <div class=\"d-flex flex-wrap gap-1\"><a class=\"btn btn-light btn-sm\" href=\"#\">Web Design</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">Frontend</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">Tailwind CSS</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">JavaScript</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">React</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">Startup</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">DevTools</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">Open Source</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">Performance</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">UX/UI</a>\r\n                                        <a class=\"btn btn-light btn-sm\" href=\"#\">SEO</a></div></div></div></div>");
            // These four closes unwind, in order, the inner row, the col-xxl-10 column, the
            // centered row and the container-fluid, leaving the content-page div open for the
            // footer.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(50, "\r\n        \r\n\r\n        ");

            // The Footer is rendered with no parameters as the last child of the content-page div.
            builder.OpenComponent<Footer>(51);
            builder.CloseComponent();
            // The first close ends the content-page div and the second ends the outer wrapper,
            // matching the two earliest OpenElement calls.
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n\r\n\r\n");

            // The Customizer is rendered after the wrapper closes, as a top-level sibling rather
            // than part of the page layout.
            builder.OpenComponent<Customizer>(53);
            builder.CloseComponent();
        }

        /// <summary>
        /// The framework calls this after each render once the component is interactive. JavaScript
        /// interop cannot run during the static prerender pass, so calls made here have a live
        /// browser connection.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The guard limits the script calls to the first render of this component instance;
            // later re-renders skip them.
            if (firstRender)
            {
                // InvokeVoidAsync resolves the identifier against the browser's window object and
                // awaits any promise it returns. If the function is not defined or throws, a
                // JSException propagates out of this method, and the next call is not reached.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // This runs only after the first call has completed, so anything it depends on
                // from loadConfig is already in place.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The framework reads this attribute from the component type to choose its render mode. It
        /// is nested and private, so it applies only through the attribute usage on Post.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// RenderMode.InteractiveServer runs the component on the server over a live
            /// connection, with prerendering enabled. BuildRenderTree therefore runs once for the
            /// prerendered HTML and again when the interactive instance starts, and only the
            /// interactive instance triggers the first-render JavaScript calls.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
