/*
 * Renders a gallery page inside the shared shell of top bar, side navigation, footer and
 * customizer, with a search box, category filter buttons and a grid of fourteen image cards.
 * BuildRenderTree builds the shell from real elements and components, but the whole gallery body
 * is one static markup block, so nothing in it is bound to C# code. After the first render,
 * OnAfterRenderAsync imports a page script module, calls loadPagesGallery, and then calls the
 * shared loadConfig and loadApps. Each call is awaited, so they run strictly in that order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Pages
{
    [Route("/blazor/pages/gallery")]
    [InteractiveServerRenderMode]
    public class Gallery : ComponentBase
    {
        /// <summary>
        /// Stays null until the import on first render returns. As a field, the module reference
        /// outlives that call.
        /// </summary>
        private IJSObjectReference? _module0;

        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Builds a fixed tree: a wrapper div holding Topbar, Sidenav and a content-page div, which
        /// holds a container-fluid div and then the Footer; Customizer comes after the wrapper. The
        /// integer in each call is the sequence number the renderer uses to match frames between
        /// renders, so each one must stay unique and tied to its call site.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "wrapper");
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();
            // Whitespace-only markup frames reproduce the spacing of the source markup as text
            // nodes and carry no structure of their own.
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Sidenav>(4);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "content-page");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container-fluid");
            // Title and SubTitle are passed by name as strings. A name that PageBreadcrumb does
            // not declare fails when the component receives its parameters, not at build time.
            builder.OpenComponent<PageBreadcrumb>(10);
            builder.AddComponentParameter(11, "Title", "Gallery");
            builder.AddComponentParameter(12, "SubTitle", "Miscellaneous");
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n\r\n            ");
            // The gallery body is inserted as raw HTML without encoding and held as one opaque
            // frame. Blazor attaches no handlers inside it, so the search box, the filter buttons
            // and the image-popup links get no behaviour from C#. The filter values beautiful,
            // nature, travel and city are the same words used in the items' data-category
            // attributes. The All button has an empty data-filter and starts with the active
            // class. Items are absolutely positioned inside the relatively positioned #grid, so
            // their placement depends on script rather than normal flow.
            builder.AddMarkupContent(14, "<div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-header flex-wrap justify-content-between w-100 gap-3\"><div class=\"flex-grow-1\"><div class=\"app-search\"><input class=\"form-control topbar-search\" name=\"search\" placeholder=\"Search ...\" type=\"search\">\r\n                                    <i class=\"ti ti-search app-search-icon text-muted\"></i></div></div>\r\n                            \r\n                            <div class=\"d-flex flex-wrap gap-1 filter-buttons\"><button class=\"btn btn-sm btn-ghost-primary active\" data-filter>All</button>\r\n                                <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"beautiful\">Beautiful</button>\r\n                                <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"nature\">Nature</button>\r\n                                <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"travel\">Travel</button>\r\n                                <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"city\">City</button></div></div>\r\n                        <div class=\"card-body\"><div class=\"row row-cols-xxl-5 row-cols-lg-4 row-cols-md-3 g-2 row-cols-1 position-relative\" id=\"grid\"><div class=\"col position-absolute\" data-category=\"beautiful\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-dark badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            beautiful</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/1.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/1.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-danger badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Health</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/2.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/2.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"beautiful\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-primary badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Travel</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/3.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/3.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-warning badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Sports</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/6.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/6.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-info badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Business</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/4.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/4.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"travel\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-success badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Education</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/5.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/5.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-secondary badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Fashion</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/7.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/7.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"travel\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-success badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Food</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/9.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/9.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"beautiful\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-danger badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Entertainment</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/10.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/10.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-warning badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Sports</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/11.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/11.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-secondary badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Fashion</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/12.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/12.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-light badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Lifestyle</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/13.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/13.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-light badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Lifestyle</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/8.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/8.jpg\"></a></div></div>\r\n                                <div class=\"col position-absolute\" data-category=\"travel\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-success badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                            Food</div>\r\n                                        <a class=\"image-popup\" href=\"/images/gallery/14.jpg\"><img alt class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/14.jpg\"></a></div></div></div></div></div></div></div>");
            // Closes container-fluid, so the Footer below sits inside content-page but after the
            // container.
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n\r\n        ");
            builder.OpenComponent<Footer>(16);
            builder.CloseComponent();
            // These two calls close content-page and then wrapper. Each OpenElement above needs a
            // matching CloseElement in reverse order, or the frames nest wrongly.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n\r\n\r\n");
            // Customizer is rendered as a sibling after the wrapper, outside the page shell.
            builder.OpenComponent<Customizer>(18);
            builder.CloseComponent();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The body runs only on the first render, when the elements exist in the browser.
            // Repeating it on each re-render would import and initialise again. If any call
            // throws, the calls after it in this block are skipped.
            if (firstRender)
            {
                // The "import" identifier makes the runtime load the file as an ES module and
                // return a reference to it. Awaiting it means the module has loaded and run its
                // top-level code before loadPagesGallery is invoked.
                _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/pages-gallery.js");
                await JsRuntime.InvokeVoidAsync("loadPagesGallery");

                // The two shared calls come after the gallery set-up, in the same order the other
                // pages use.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Sets InteractiveServer as the page's render mode, which keeps the live server connection
        /// that the after-render script calls go through.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
