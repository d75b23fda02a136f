/*
 * Renders a static sitemap page inside the shared shell of top bar, side navigation, footer and
 * customizer, with a breadcrumb under Pages. The sitemap is three cards of nested link lists:
 * dashboards and pages, applications, and reports and settings. All of it is written as one fixed
 * markup block with no bindings or handlers. After the first render the component calls the shared
 * loadConfig and loadApps script functions, each awaited before the next, and it keeps no state
 * beyond the injected JS runtime.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Pages
{
    [Route("/blazor/pages/sitemap")]
    [InteractiveServerRenderMode]
    public class Sitemap : ComponentBase
    {
        /// <summary>
        /// The framework sets this by injection before rendering, so the default! initialiser only
        /// satisfies nullable analysis and is not the value the lifecycle methods see.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// The tree is a wrapper div holding Topbar, Sidenav and content-page; content-page holds
        /// container-fluid (breadcrumb and sitemap) and then Footer; Customizer follows the
        /// wrapper. Each builder call carries a sequence number, from 0 to 18 in source order, that
        /// the renderer uses to match frames between renders. New calls need new numbers, not
        /// reused ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "wrapper");
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Sidenav>(4);
            builder.CloseComponent();
            // Whitespace-only text frames that reproduce source spacing; they add no elements.
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "content-page");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container-fluid");
            // PageBreadcrumb receives SubTitle and Title by name as strings. A name it does not
            // declare fails at run time when the parameters are applied.
            builder.OpenComponent<PageBreadcrumb>(10);
            builder.AddComponentParameter(11, "SubTitle", "Pages");
            builder.AddComponentParameter(12, "Title", "Sitemap");
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n\r\n            ");
            // Three col-md-4 columns fill the 12-column row, so adding a fourth section means
            // changing the column classes. The whole sitemap is one raw HTML string, inserted as
            // is. Tags must stay balanced and ampersands written as &amp;.
            builder.AddMarkupContent(14, "<div class=\"row\"><div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><h5 class=\"fw-bold text-uppercase\">Dashboard &amp; Pages</h5>\r\n                            <ul class=\"list-unstyled sitemap-list mt-3\"><li><a class=\"link-reset fw-semibold\" href=\"#\">Dashboards</a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">Analytics</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">CRM</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Sales</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Minimal</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">eCommerce</a></li></ul></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\">Profile</a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">Overview</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Edit</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Security</a></li></ul></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\">Help Center</a></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\">Login</a></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\">Register</a></li></ul></div></div></div>\r\n                \r\n                <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><h5 class=\"fw-bold text-uppercase\">Applications</h5>\r\n                            <ul class=\"list-unstyled sitemap-list mt-3\"><li><a class=\"link-reset fw-semibold\" href=\"#\"><i class=\"ti ti-calendar me-1 text-muted\"></i>\r\n                                        Calendar\r\n                                    </a></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\"><i class=\"ti ti-mail me-1 text-muted\"></i>\r\n                                        Email\r\n                                    </a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">Inbox</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Read</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Compose</a></li></ul></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\"><i class=\"ti ti-users me-1 text-muted\"></i>\r\n                                        Users\r\n                                    </a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">List</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Add User</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Roles</a></li></ul></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\"><i class=\"ti ti-briefcase me-1 text-muted\"></i>\r\n                                        Projects\r\n                                    </a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">Overview</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Create</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Tasks</a></li></ul></li></ul></div></div></div>\r\n                \r\n                <div class=\"col-md-4\"><div class=\"card\"><div class=\"card-body\"><h5 class=\"fw-bold text-uppercase\">Reports &amp; Settings</h5>\r\n                            <ul class=\"list-unstyled sitemap-list mt-3\"><li><a class=\"link-primary fw-semibold\" href=\"#\"><i class=\"ti ti-chart-bar me-1\"></i>\r\n                                        Reports\r\n                                    </a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">Sales</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Users</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Performance</a></li></ul></li>\r\n                                <li><a class=\"link-info fw-semibold\" href=\"#\"><i class=\"ti ti-wallet me-1\"></i>\r\n                                        Billing\r\n                                    </a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">Invoices</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Payments</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Methods</a></li></ul></li>\r\n                                <li><a class=\"link-danger fw-semibold\" href=\"#\"><i class=\"ti ti-settings me-1\"></i>\r\n                                        Settings\r\n                                    </a>\r\n                                    <ul><li><a class=\"link-reset\" href=\"#\">General</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Appearance</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Integrations</a></li>\r\n                                        <li><a class=\"link-reset\" href=\"#\">Audit Logs</a></li></ul></li>\r\n                                <li><a class=\"link-reset fw-semibold\" href=\"#\"><i class=\"ti ti-logout me-1\"></i>\r\n                                        Logout\r\n                                    </a></li></ul></div></div></div></div>");
            // Closes container-fluid, so the Footer below is inside content-page but outside the
            // container.
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n\r\n        ");
            builder.OpenComponent<Footer>(16);
            builder.CloseComponent();
            // These two calls close content-page and then wrapper. Each close must match the most
            // recent open element still open, or the frames nest wrongly.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n\r\n\r\n");
            // Customizer renders after the wrapper, as its sibling.
            builder.OpenComponent<Customizer>(18);
            builder.CloseComponent();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only on the first render, once the page's elements exist in the browser.
            // loadConfig is awaited to completion before loadApps starts, and an exception from
            // either call ends the method there.
            if (firstRender)
            {

                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Gives the page InteractiveServer as its render mode, which is what lets
        /// OnAfterRenderAsync run and reach the browser through script interop.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
