/*
 * Renders a UI template page with a breadcrumb titled Grids under UI, followed by a fixed block of
 * HTML describing Bootstrap grid tiers. On the first interactive render it calls two page-level
 * JavaScript functions. BuildRenderTree emits the breadcrumb component inside a fluid container
 * and then appends the static markup. OnAfterRenderAsync uses the injected JS runtime once
 * rendering is done. A private attribute nested in the class supplies the interactive server
 * render mode, which is what makes the after-render JavaScript calls happen over a live
 * connection.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ui
{
    [Route("/blazor/templates/ui-grid")]
    [InteractiveServerRenderMode]
    public class Grid : ComponentBase
    {
        /// <summary>
        /// Added as one raw markup frame, so the renderer never diffs its contents. Any change to
        /// the grid table means editing this string, and it must stay well-formed HTML because it
        /// is inserted as is. The closing tags at its end close the container, row, column and card
        /// opened at its start.
        /// </summary>
        private const string GridOptionsMarkup =
            "<div class=\"container-xl\"><div class=\"row\">" +
            "<div class=\"col-xl-12\"><div class=\"card\">" +
            "<div class=\"card-header\"><h4 class=\"card-title\">Options</h4></div>\r\n\r\n" +
            "<div class=\"card-body\"><p class=\"text-muted mb-2\">\r\n" +
            "Use our powerful mobile-first flexbox grid to build layouts of all shapes and sizes thanks to a\r\n" +
            "twelve column system, six default responsive tiers, Sass variables and mixins, and dozens of\r\n" +
            "predefined classes.\r\n" +
            "</p>\r\n\r\n" +
            "<a class=\"btn btn-link p-0 fw-semibold\" href=\"https://getbootstrap.com/docs/5.3/layout/grid/\" target=\"_blank\">\r\n" +
            "Grid Options on Bootstrap\r\n" +
            "<i class=\"ti ti-chevron-right ms-1\"></i></a></div></div></div> \r\n\r\n" +
            "<div class=\"col-12\"><div class=\"card\"><div class=\"card-body\">" +
            "<h4 class=\"card-title mb-1\">Grid Options</h4>\r\n" +
            "<p class=\"text-muted\">\r\n" +
            "See how aspects of the Bootstrap grid system work across multiple devices with a handy table.\r\n" +
            "</p>\r\n\r\n" +
            "<div class=\"table-responsive\"><table class=\"table table-bordered table-striped mb-0\">" +
            "<thead><tr><th></th>\r\n" +
            "<th class=\"text-center\">\r\nExtra small<br>\r\n<small>&lt;576px</small></th>\r\n" +
            "<th class=\"text-center\">\r\nSmall<br>\r\n<small>≥576px</small></th>\r\n" +
            "<th class=\"text-center\">\r\nMedium<br>\r\n<small>≥768px</small></th>\r\n" +
            "<th class=\"text-center\">\r\nLarge<br>\r\n<small>≥992px</small></th>\r\n" +
            "<th class=\"text-center\">\r\nExtra Large<br>\r\n<small>≥1200px</small></th>\r\n" +
            "<th class=\"text-center\">\r\nExtra Large<br>\r\n<small>≥1400px</small></th></tr></thead>\r\n" +
            "<tbody><tr><th class=\"text-nowrap\" scope=\"row\">Container <code class=\"fw-normal\">max-width</code></th>\r\n" +
            "<td>None (auto)</td>\r\n" +
            "<td>540px</td>\r\n" +
            "<td>720px</td>\r\n" +
            "<td>960px</td>\r\n" +
            "<td>1140px</td>\r\n" +
            "<td>1320px</td></tr>\r\n" +
            "<tr><th class=\"text-nowrap\" scope=\"row\">Class prefix</th>\r\n" +
            "<td><code>.col-</code></td>\r\n" +
            "<td><code>.col-sm-</code></td>\r\n" +
            "<td><code>.col-md-</code></td>\r\n" +
            "<td><code>.col-lg-</code></td>\r\n" +
            "<td><code>.col-xl-</code></td>\r\n" +
            "<td><code>.col-xxl-</code></td></tr>\r\n" +
            "<tr><th class=\"text-nowrap\" scope=\"row\"># of columns</th>\r\n" +
            "<td colspan=\"6\">12</td></tr>\r\n" +
            "<tr><th class=\"text-nowrap\" scope=\"row\">Gutter width</th>\r\n" +
            "<td colspan=\"6\">1.25rem (0.625rem on left and right)</td></tr>\r\n" +
            "<tr><th class=\"text-nowrap\" scope=\"row\">Custom gutters</th>\r\n" +
            "<td colspan=\"6\">Yes</td></tr>\r\n" +
            "<tr><th class=\"text-nowrap\" scope=\"row\">Nestable</th>\r\n" +
            "<td colspan=\"6\">Yes</td></tr>\r\n" +
            "<tr><th class=\"text-nowrap\" scope=\"row\">Column ordering</th>\r\n" +
            "<td colspan=\"6\">Yes</td></tr></tbody></table></div></div></div></div></div></div>";

        /// <summary>
        /// Filled by dependency injection before the lifecycle methods run, and used only in
        /// OnAfterRenderAsync, where JS interop is available.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 6 are fixed literals so Blazor's diffing can match frames
            // between renders. A new frame needs its own distinct literal rather than a computed
            // number.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // Parameter names are matched by string, so Title and SubTitle have to match the
            // breadcrumb component's parameter properties.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Grids");
            builder.AddComponentParameter(4, "SubTitle", "UI");
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n\r\n\r\n");
            builder.AddMarkupContent(6, GridOptionsMarkup);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The guard makes the scripts run once per component instance instead of after every
            // re-render.
            if (firstRender)
            {
                // loadConfig is awaited before loadApps, so the second call starts only after the
                // first finishes. If a function is not defined on the page, the call throws a
                // JSException, and a failing loadConfig means loadApps is never called.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Applied to Grid itself. Its Mode makes the component render interactively on the server,
        /// because under static server rendering OnAfterRenderAsync is never invoked and the
        /// scripts would not load.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
