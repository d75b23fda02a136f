/*
 * Renders a page at a fixed route that places the Topbar, Sidenav, PageBreadcrumb, Footer and
 * Customizer components around a static grid of eight article cards. BuildRenderTree builds the
 * tree by hand. The shared pieces are child components, while the whole card grid goes in as one
 * prebuilt HTML string that never changes. Once the first interactive render has reached the
 * browser, OnAfterRenderAsync calls two global JavaScript functions, one after the other. The
 * nested attribute class at the end sets the interactive server render mode, and that mode is what
 * lets the callback and the injected JS runtime run at all.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Blog;

/// <summary>
/// The route template has no parameters, so the router matches only this exact path and there is
/// nothing to bind from the URL. The Grid-qualified attribute on the next line resolves to the
/// private nested class below, not to any framework type of the same name.
/// </summary>
[Route("/blazor/apps/blog/grid")]
[Grid.InteractiveServerRenderMode]
public class Grid : ComponentBase
{
    /// <summary>
    /// The renderer fills this by property injection after construction and before any lifecycle
    /// method runs, so it is set by the time OnAfterRenderAsync uses it. The default! initialiser
    /// only silences the nullable warning; injection overwrites it.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// The renderer calls this on every render. It emits frames in document order, and the next
    /// render's diff pairs frames by their sequence numbers. Those numbers are fixed constants 0
    /// through 18, one per call site, rising with source position. Reusing one or shuffling them
    /// would make the diff treat unchanged frames as new and rebuild their DOM and child
    /// components. Nothing here reads state, so every render yields an identical tree.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
    {
        // This is the outermost element. It is closed by the CloseElement just before the
        // Customizer, so Topbar, Sidenav and the content area sit inside it, while Customizer ends
        // up as its sibling at the root.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "wrapper");
        // Opening and at once closing a component with no parameters creates a child instance with
        // default parameter values. The diff keeps that same instance across re-renders as long as
        // sequence 2 still names this component type.
        builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.Topbar>(2);
        builder.CloseComponent();
        // Whitespace-only markup frames like this one carry no content. They only keep the spacing
        // between sibling nodes that the layout had in source form.
        builder.AddMarkupContent(3, "\r\n    ");
        builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.Sidenav>(4);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");
        // Opened here and closed after the Footer, so the Footer sits inside this element but
        // outside the container opened next.
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "content-page");
        // Closed right after the card grid markup, which makes the breadcrumb and the grid its
        // only content apart from whitespace.
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "container-fluid");
        // Both parameters are constant strings, so the breadcrumb receives the same values on
        // every render and the diff sees no parameter change after the first.
        builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(10);
        // Parameter names are matched to the child's parameter properties by name at run time, not
        // at compile time. The object cast only fits the AddComponentParameter signature. A
        // renamed property therefore shows up as a render-time error rather than a build error,
        // unless the child captures unmatched values.
        builder.AddComponentParameter(11, "SubTitle", (object?)"Apps");
        // The order of the two parameters does not matter to the child, but each needs its own
        // sequence number, here 11 and 12.
        builder.AddComponentParameter(12, "Title", (object?)"Blog");
        builder.CloseComponent();
        // This spacing frame and the grid frame that follows are both inside the container element
        // opened at sequence 8.
        builder.AddMarkupContent(13, "\r\n\r\n            ");
        // The whole grid is one markup frame. It is inserted as raw HTML and not diffed inside,
        // and since the string is identical on each render, later renders leave that DOM alone.
        // Any card change means editing this string, and it must stay well formed on its own. Each
        // of the eight columns uses col-xl-3 col-md-6. At xl, 12/3 gives 4 per row, so two rows.
        // At md, 12/6 gives 2 per row, so four rows. Below md, each column is full width. The
        // data-masonry JSON is for a client layout script that nothing in this class starts.
        builder.AddMarkupContent(14, "<div class=\"row\" data-masonry='{\"percentPosition\": true }'><div class=\"col-xl-3 col-md-6\"><article class=\"card rounded-3\"><div class=\"card-body\"><div class=\"badge text-bg-dark badge-label mb-3\">Design</div>\r\n                            \r\n                            <h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/blog/article\">Mastering Figma: 7 Pro Tips for Better\r\n" +
"                                    UI Design</a></h6>\r\n" +
"                            <p class=\"mb-3 text-muted\">Unlock advanced techniques in Figma that can speed up your\r\n" +
"                                workflow and help you create pixel-perfect designs every time.</p>\r\n" +
"                            <div><a class=\"badge badge-label badge-default\" href=\"#!\">Figma</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">UX</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Tips</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-muted mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    Jan 20, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">23</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    3,842\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-6\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-6.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"link-reset\" href=\"#!\">Emma Blake</a></h5></div></div>\r\n" +
"                            <a class=\"link-primary fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div>\r\n" +
"                <div class=\"col-xl-3 col-md-6\"><article class=\"card rounded-3\"><div class=\"badge text-bg-dark badge-label position-absolute top-0 start-0 m-3\">Development\r\n" +
"                        </div>\r\n" +
"                        \r\n" +
"                        <img alt=\"Building APIs\" class=\"card-img-top rounded-top-3\" src=\"/base/inspinia-blazor/images/blog/blog-1.jpg\">\r\n" +
"                        \r\n" +
"                        <div class=\"card-body\"><h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/blog/article\">Building REST APIs with Node.js</a></h6>\r\n" +
"                            <p class=\"mb-3 text-muted\">Learn how to design and build scalable REST APIs with Node.js and\r\n" +
"                                Express in this step-by-step tutorial.</p>\r\n" +
"                            <div><a class=\"badge badge-label badge-default\" href=\"#!\">Node.js</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">API</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Tutorial</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-muted mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    Feb 2, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">16</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    8,974\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-3\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-3.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"link-reset\" href=\"#!\">John Doe</a></h5></div></div>\r\n" +
"                            <a class=\"link-primary fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div>\r\n" +
"                \r\n" +
"                <div class=\"col-xl-3 col-md-6\"><article class=\"card rounded-3\"><div class=\"badge text-bg-dark badge-label position-absolute top-0 start-0 m-3\">Marketing</div>\r\n" +
"                        \r\n" +
"                        <img alt=\"SEO Strategies\" class=\"card-img-top rounded-top-3\" src=\"/base/inspinia-blazor/images/blog/blog-2.jpg\">\r\n" +
"                        \r\n" +
"                        <div class=\"card-body\"><h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/blog/article\">SEO Strategies for 2025: How to Rank\r\n" +
"                                    Higher</a></h6>\r\n" +
"                            <p class=\"mb-3 text-muted\">Boost your website's search engine ranking with these proven SEO\r\n" +
"                                techniques for 2025.</p>\r\n" +
"                            <div><a class=\"badge badge-label badge-default\" href=\"#!\">SEO</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Marketing</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Growth</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-muted mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    Feb 14, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">22</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    3,090\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-2\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-2.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"link-reset\" href=\"#!\">Sophie Green</a></h5></div></div>\r\n" +
"                            <a class=\"link-primary fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div>\r\n" +
"                \r\n" +
"                <div class=\"col-xl-3 col-md-6\"><article class=\"card rounded-3\"><div class=\"card-body\"><div class=\"badge text-bg-dark badge-label mb-3\">Design</div>\r\n" +
"                            \r\n" +
"                            <h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/blog/article\">Web Design Trends to Watch in 2025</a></h6>\r\n" +
"                            <p class=\"mb-3 text-muted\">Explore the top web design trends that will shape the user\r\n" +
"                                experience in 2025.</p>\r\n" +
"                            <div><a class=\"badge badge-label badge-default\" href=\"#!\">Web Design</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">UX/UI</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Trends</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-muted mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    Apr 16, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">36</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    1,102\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-5\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-5.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"link-reset\" href=\"#!\">Anna White</a></h5></div></div>\r\n" +
"                            <a class=\"link-primary fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div>\r\n" +
"                \r\n" +
"                <div class=\"col-xl-3 col-md-6\"><article class=\"card rounded-3\"><div class=\"badge text-bg-dark badge-label position-absolute top-0 start-0 m-3\">Business</div>\r\n" +
"                        \r\n" +
"                        <img alt=\"Entrepreneur Tips\" class=\"card-img-top rounded-top-3\" src=\"/base/inspinia-blazor/images/blog/blog-3.jpg\">\r\n" +
"                        \r\n" +
"                        <div class=\"card-body\"><h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/blog/article\">5 Key Tips for New Entrepreneurs</a></h6>\r\n" +
"                            <p class=\"mb-3 text-muted\">Start your entrepreneurial journey with these 5 essential tips\r\n" +
"                                that will guide you through the first year of business.</p>\r\n" +
"                            <div><a class=\"badge badge-label badge-default\" href=\"#!\">Business</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Entrepreneur</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Startup</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-muted mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    May 10, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">88</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    15,842\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-7\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-7.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"link-reset\" href=\"#!\">David Clark</a></h5></div></div>\r\n" +
"                            <a class=\"link-primary fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div>\r\n" +
"                \r\n" +
"                <div class=\"col-xl-3 col-md-6\"><article class=\"card rounded-3\"><div class=\"badge text-bg-dark badge-label position-absolute top-0 start-0 m-3\">Technology</div>\r\n" +
"                        \r\n" +
"                        <img alt=\"Tech Innovations\" class=\"card-img-top rounded-top-3\" src=\"/base/inspinia-blazor/images/blog/blog-4.jpg\">\r\n" +
"                        \r\n" +
"                        <div class=\"card-body\"><h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/blog/article\">The Future of Artificial\r\n" +
"                                    Intelligence</a></h6>\r\n" +
"                            <p class=\"mb-3 text-muted\">Discover how AI is transforming industries and what the future\r\n" +
"                                holds for this cutting-edge technology.</p>\r\n" +
"                            <div><a class=\"badge badge-label badge-default\" href=\"#!\">AI</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Technology</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Innovation</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-muted mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    May 28, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">89</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    8,654\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-4\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-4.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"link-reset\" href=\"#!\">Michael Turner</a></h5></div></div>\r\n" +
"                            <a class=\"link-primary fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div>\r\n" +
"                \r\n" +
"                <div class=\"col-xl-3 col-md-6\"><article class=\"card bg-primary bg-gradient rounded-3\"><div class=\"card-body\"><div class=\"badge bg-white text-white bg-opacity-25 badge-label mb-3\">Data Science</div>\r\n" +
"                            \r\n" +
"                            <h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"text-white\" href=\"/blazor/apps/blog/article\">Top Data Science Trends in 2025</a></h6>\r\n" +
"                            <p class=\"mb-3 text-white-50\">Get ahead in the data science field with the latest trends,\r\n" +
"                                technologies, and tools that are reshaping the industry.</p>\r\n" +
"                            <div><a class=\"badge badge-label border rounded border-white border-opacity-25\" href=\"#!\">Data Science</a>\r\n" +
"                                <a class=\"badge badge-label border rounded border-white border-opacity-25\" href=\"#!\">Trends</a>\r\n" +
"                                <a class=\"badge badge-label border rounded border-white border-opacity-25\" href=\"#!\">2025</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-white-50 mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    Jun 05, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">55</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    9,875\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between border-light border-opacity-25\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-1\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-1.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"text-white\" href=\"#!\">Olivia Brown</a></h5></div></div>\r\n" +
"                            <a class=\"text-white fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div>\r\n" +
"                \r\n" +
"                <div class=\"col-xl-3 col-md-6\"><article class=\"card rounded-3\"><div class=\"badge text-bg-dark badge-label position-absolute top-0 start-0 m-3\">Data Science\r\n" +
"                        </div>\r\n" +
"                        \r\n" +
"                        <img alt=\"Data Science Trends\" class=\"card-img-top rounded-top-3\" src=\"/base/inspinia-blazor/images/blog/blog-5.jpg\">\r\n" +
"                        \r\n" +
"                        <div class=\"card-body\"><h6 class=\"card-title fs-lg lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/blog/article\">Top Data Science Trends in 2025</a></h6>\r\n" +
"                            <p class=\"mb-3 text-muted\">Get ahead in the data science field with the latest trends,\r\n" +
"                                technologies, and tools that are reshaping the industry.</p>\r\n" +
"                            <div><a class=\"badge badge-label badge-default\" href=\"#!\">Data Science</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">Trends</a>\r\n" +
"                                <a class=\"badge badge-label badge-default\" href=\"#!\">2025</a></div>\r\n" +
"                            <p class=\"d-flex flex-wrap gap-3 text-muted mb-0 mt-3 align-items-center fs-base\"><span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-calendar fs-md\"></i>\r\n" +
"                                    Aug 17, 2025\r\n" +
"                                </span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-message-circle fs-md\"></i>\r\n" +
"                                    <a class=\"link-reset\" href=\"#!\">20</a></span>\r\n" +
"                                <span class=\"d-flex align-items-center gap-1\"><i class=\"ti ti-eye fs-md\"></i>\r\n" +
"                                    6,870\r\n" +
"                                </span></p></div>\r\n" +
"                        \r\n" +
"                        <div class=\"card-footer bg-transparent d-flex justify-content-between\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><div class=\"avatar avatar-xs\"><img alt=\"avatar-1\" class=\"img-fluid rounded-circle\" src=\"/base/inspinia-blazor/images/users/user-1.jpg\"></div>\r\n" +
"                                <div><h5 class=\"text-nowrap fs-sm mb-0 lh-base\"><a class=\"link-reset\" href=\"#!\">Olivia Brown</a></h5></div></div>\r\n" +
"                            <a class=\"link-primary fw-semibold d-flex align-items-center gap-1\" href=\"/blazor/apps/blog/article\">Read more <i class=\"ti ti-arrow-right\"></i></a></div></article></div></div>");
        // Closes the container from sequence 8. The row element inside the markup string has
        // already closed itself, because a markup frame cannot leave elements open for later
        // frames to close.
        builder.CloseElement();
        // Spacing between the closed container and the Footer, still inside the content element
        // from sequence 6.
        builder.AddMarkupContent(15, "\r\n\r\n        ");
        // The Footer is placed after the container closes, so it falls outside the container-fluid
        // element but inside the content-page element.
        builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.Footer>(16);
        builder.CloseComponent();
        // Closes the content element from sequence 6. The Open and Close calls must stay balanced,
        // or the builder's element nesting no longer matches the intended structure.
        builder.CloseElement();
        // Closes the outermost element from sequence 0. Everything emitted after this line is at
        // the root of this component's output.
        builder.CloseElement();
        // Spacing frame at the root, between the closed wrapper element and the Customizer.
        builder.AddMarkupContent(17, "\r\n\r\n\r\n");
        // Customizer is rendered as a root-level sibling after the wrapper element, not nested
        // within it.
        builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.Customizer>(18);
        builder.CloseComponent();
    }

    /// <summary>
    /// With this render mode's default prerendering, BuildRenderTree runs once during the static
    /// prerender and again when the interactive circuit starts. This callback only runs in the
    /// interactive phase, after the renderer has applied the tree to the browser DOM.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The guard limits the calls to one pass per component instance. Without it, any later
        // re-render, for example from a child's event, would call both scripts again.
        if (firstRender)
        {
            // Resolved as a global function name in the browser. If the page has not loaded a
            // script defining it, the call throws a JSException. An exception that escapes here
            // ends the server circuit, and the next call is never reached.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Awaited after loadConfig has completed, so this function always starts once the
            // first call has finished. Both calls run after the grid markup is in the DOM, so any
            // script that looks for it can find it.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Derives from RenderModeAttribute, whose Mode the framework reads when deciding how to render
    /// the component. Being private and nested, it can only be applied inside this class, as done
    /// on the class declaration.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the InteractiveServer mode. The component then runs on the server over a live
        /// connection with the browser, which is what makes UI events and the JS interop calls in
        /// OnAfterRenderAsync available.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
