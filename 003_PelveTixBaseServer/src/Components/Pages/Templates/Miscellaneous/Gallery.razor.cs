/*
 * Renders a static photo gallery page at /blazor/templates/misc-gallery and leaves all of its
 * behaviour to browser script. BuildRenderTree emits a breadcrumb header and one large fixed
 * markup block holding a search box, category filter buttons and fourteen tagged image tiles.
 * Nothing in the tree depends on component state, so every re-render produces the same output.
 * After the first interactive render, OnAfterRenderAsync imports the page's JS module and then
 * calls three global functions by name, one after another. By then the DOM they act on already
 * exists.
 */
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous
{
    /// <summary>
    /// The route makes the page reachable only at this path. The local RenderModeInteractiveServer
    /// attribute makes it run interactively over the server connection, and that is what lets
    /// OnAfterRenderAsync and JS interop run at all.
    /// </summary>
    [Route("/blazor/templates/misc-gallery")]
    [RenderModeInteractiveServer]
    public class Gallery : ComponentBase
    {
        #region Fields

        /// <summary>
        /// Reference to the dynamically imported ES module. It is null until the first render
        /// completes the import and is assigned only once.
        /// </summary>
        private IJSObjectReference? _module;

        #endregion

        #region Properties
        /// <summary>
        /// Filled by dependency injection through [Inject] before any lifecycle method runs, so it
        /// is non-null by the time OnAfterRenderAsync uses it even though the property has no
        /// initializer.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }
        #endregion

        #region Methods

        #region BuildRenderTree
        /// <summary>
        /// Hand-written render tree. The integer arguments are sequence numbers that Blazor's diff
        /// uses to match frames between renders, so they should stay constant literals in ascending
        /// source order. Renumbering them, or computing them at run time, would make Blazor rebuild
        /// DOM it could otherwise reuse.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // PageBreadcrumb receives Title and SubTitle as component parameters by name. These
            // strings must match parameter names on that component, or Blazor throws when it sets
            // the parameters.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Gallery");
            builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
            // Closes the breadcrumb component; it must pair with OpenComponent before any sibling
            // frame is added.
            builder.CloseComponent();
            // A whitespace-only markup frame that keeps the spacing between the breadcrumb and the
            // content row.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Added as a single markup frame, so Blazor does not track or diff the elements inside
            // it, and while this string is unchanged, later renders leave client-side changes to
            // those elements alone. The buttons' data-filter values (beautiful, nature, travel,
            // city, and an empty one for All) are the same set as the tiles' data-category values.
            // Of the 14 tiles, 3 are beautiful, 4 nature, 3 travel and 4 city. The badge text is
            // display only and does not always match the category: tile 2 is nature but labelled
            // Health.
            builder.AddMarkupContent(6, "<div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-header flex-wrap justify-content-between w-100 gap-3\"><div class=\"flex-grow-1\"><div class=\"app-search\"><input type=\"search\" class=\"form-control topbar-search\" name=\"search\" placeholder=\"Search ...\">\r\n                            <i data-lucide=\"search\" class=\"app-search-icon text-muted\"></i></div></div>\r\n\r\n                    \r\n                    <div class=\"d-flex flex-wrap gap-1 filter-buttons\"><button class=\"btn btn-sm btn-ghost-primary active\" data-filter>All</button>\r\n                        <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"beautiful\">Beautiful</button>\r\n                        <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"nature\">Nature</button>\r\n                        <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"travel\">Travel</button>\r\n                        <button class=\"btn btn-sm btn-ghost-primary\" data-filter=\"city\">City</button></div></div>\r\n\r\n                <div class=\"card-body\"><div class=\"row row-cols-xxl-5 row-cols-lg-4 row-cols-md-3 g-2 row-cols-1 position-relative\" id=\"grid\"><div class=\"col position-absolute\" data-category=\"beautiful\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-dark badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    beautiful</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/1.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/1.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-danger badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Health</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/2.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/2.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"beautiful\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-primary badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Travel</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/3.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/3.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-warning badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Sports</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/6.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/6.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-info badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Business</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/4.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/4.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"travel\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-success badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Education</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/5.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/5.jpg\" alt></a></div></div>\r\n\r\n\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-secondary badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Fashion</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/7.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/7.jpg\" alt></a></div></div>\r\n\r\n\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"travel\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-success badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Food</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/9.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/9.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"beautiful\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-danger badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Entertainment</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/10.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/10.jpg\" alt></a></div></div>\r\n\r\n\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"nature\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-warning badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Sports</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/11.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/11.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-secondary badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Fashion</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/12.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/12.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-light badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Lifestyle</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/13.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/13.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"city\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-light badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Lifestyle</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/8.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/8.jpg\" alt></a></div></div>\r\n\r\n                        <div class=\"col position-absolute\" data-category=\"travel\"><div class=\"card border-0 mb-0\"><div class=\"badge text-bg-success badge-label position-absolute top-0 start-0 m-3 z-1\">\r\n                                    Food</div>\r\n                                <a class=\"image-popup\" href=\"/images/gallery/14.jpg\"><img class=\"card-img rounded-2\" src=\"/base/inspinia-blazor/images/gallery/14.jpg\" alt></a></div></div></div></div></div></div></div>");
            // Closes the container div opened with sequence 0, so the breadcrumb and the gallery
            // markup are both its children.
            builder.CloseElement();
        }
        #endregion

        #region OnAfterRenderAsync
        /// <summary>
        /// Runs after every render, but the body acts only on the first, so the import and setup
        /// calls happen once per component instance. Blazor does not call this method during
        /// prerendering, so the script first runs once the circuit is interactive.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Awaiting the dynamic import means the module has been fetched and evaluated
                // before any line below runs. The path is absolute from the site root, and the
                // returned reference is stored in _module.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-gallery.js");

                // Resolved by name on the browser's global scope, not through _module. If no such
                // global exists the await throws a JSException, the exception leaves this method,
                // and loadConfig and loadApps are skipped.
                await JsRuntime.InvokeVoidAsync("loadMiscGallery");
                // loadConfig and loadApps come after the page-specific setup. Each call is awaited
                // in turn, so each one finishes or fails before the next one starts.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
                
            }
        }
        #endregion




        #endregion
    }
}
