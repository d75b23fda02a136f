/*
 * Renders the site's top navigation bar as a Blazor component that writes out one fixed block of
 * HTML. The component takes no parameters and keeps no state. Every render emits the same string,
 * so the menu never changes with the route, the user or any data. The dropdowns open and close
 * through Bootstrap's data-bs-toggle attributes in the browser, and the component attaches no
 * event handlers of its own. Changing the menu means editing the constant and rebuilding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Layout.Partials;

/// <summary>
/// Provides functionality for rendering a horizontal navigation bar.
/// </summary>
/// <remarks>Use this component to display a top-level navigation menu in applications that require a horizontal
/// layout. The navigation bar supports common UI patterns such as collapsible menus and responsive behavior for smaller
/// screens.</remarks>
public class HorizontalNav : ComponentBase
{
    /// <summary>
    /// Holds the full menu: a header, a navbar, and five top-level dropdown items (Main, Apps,
    /// Custom Pages, Layouts, Components), with submenus nested up to three levels deep. Each
    /// toggle link's id must match the aria-labelledby of the dropdown-menu div right after it, as
    /// with topnav-submenu-orders. The embedded \r\n and runs of spaces are ordinary HTML
    /// whitespace, so "Product\r\n Details" shows as "Product Details". The "New" and "15" badges
    /// are literal text, not computed counts. The Layouts links carry target="_blank", so they open
    /// in a new tab.
    /// </summary>
    private const string NavigationMarkup =
        "<header class=\"topnav\"><nav class=\"navbar navbar-expand-lg\"><nav class=\"container-fluid\"><div class=\"collapse navbar-collapse\" id=\"topnav-menu\"><ul class=\"navbar-nav\"><li class=\"nav-item dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"nav-link dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-main\" role=\"button\"><span class=\"menu-icon\"><i class=\"ti ti-dashboard fs-xl\"></i></span>\r\n" +
        "                            <span class=\"menu-text\" data-lang=\"main\">Main</span>\r\n" +
        "                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                        <div aria-labelledby=\"topnav-main\" class=\"dropdown-menu\"><div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-dashboards\" role=\"button\"><span data-lang=\"dashboards\">Dashboards</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-dashboards\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/dashboard/ecommerce\"><span data-lang=\"dashboard-ecommerce\">Ecommerce</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/dashboard/analytics\"><span data-lang=\"dashboard-analytics\">Analytics</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/dashboard/projects\"><span data-lang=\"dashboard-projects\">Projects</span></a></div></div>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/blazor/landing\"><span data-lang=\"landing\">Landing</span></a></div></li>\r\n" +
        "                    <li class=\"nav-item dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"nav-link dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-apps\" role=\"button\"><span class=\"menu-icon\"><i class=\"ti ti-apps fs-xl\"></i></span>\r\n" +
        "                            <span class=\"menu-text\" data-lang=\"apps\">Apps</span>\r\n" +
        "                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                        <div aria-labelledby=\"topnav-apps\" class=\"dropdown-menu\"><div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-ecommerce\" role=\"button\"><span data-lang=\"ecommerce\">Ecommerce</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-ecommerce\" class=\"dropdown-menu dropdown-menu-columns\"><a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/marketplace\"><span data-lang=\"apps-ecommerce-marketplace\">Marketplace</span></a>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-products\" role=\"button\"><span data-lang=\"products\">Products</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-products\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/products\"><span data-lang=\"apps-ecommerce-products\">Products</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/products-grid\"><span data-lang=\"apps-ecommerce-products-grid\">Products Grid</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/product-details\"><span data-lang=\"apps-ecommerce-product-details\">Product\r\n" +
        "                                                    Details</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/product-add\"><span data-lang=\"apps-ecommerce-product-add\">Add Product</span></a></div></div>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/categories\"><span data-lang=\"apps-ecommerce-categories\">Categories</span></a>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-orders\" role=\"button\"><span data-lang=\"orders\">Orders</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-orders\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/orders\"><span data-lang=\"apps-ecommerce-orders\">Orders</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/order-details\"><span data-lang=\"apps-ecommerce-order-details\">Order Details</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/order-add\"><span data-lang=\"apps-ecommerce-order-add\">Add/Edit Order</span></a></div></div>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/customers\"><span data-lang=\"apps-ecommerce-customers\">Customers</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/cart\"><span data-lang=\"apps-ecommerce-cart\">Cart</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/checkout\"><span data-lang=\"apps-ecommerce-checkout\">Checkout</span></a>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-sellers\" role=\"button\"><span data-lang=\"sellers\">Sellers</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-sellers\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/sellers\"><span data-lang=\"apps-ecommerce-sellers\">Sellers</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/seller-details\"><span data-lang=\"apps-ecommerce-seller-details\">Sellers Details</span></a></div></div>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/refunds\"><span data-lang=\"apps-ecommerce-refunds\">Refunds</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/reviews\"><span data-lang=\"apps-ecommerce-reviews\">Reviews</span></a>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-inventory\" role=\"button\"><span data-lang=\"inventory\">Inventory</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-inventory\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/warehouse\"><span data-lang=\"apps-ecommerce-warehouse\">Warehouse</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/product-stocks\"><span data-lang=\"apps-ecommerce-product-stocks\">Product Stocks</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/purchased-orders\"><span data-lang=\"apps-ecommerce-purchased-orders\">Purchased\r\n" +
        "                                                    Orders</span></a></div></div>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-reports\" role=\"button\"><span data-lang=\"reports\">Reports</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-reports\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/product-views\"><span data-lang=\"apps-ecommerce-product-views\">Product Views</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/sales\"><span data-lang=\"apps-ecommerce-sales\">Sales</span></a></div></div>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/attributes\"><span data-lang=\"apps-ecommerce-attributes\">Attributes</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/ecommerce/settings\"><span data-lang=\"apps-ecommerce-settings\">Settings</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-email\" role=\"button\"><span data-lang=\"email\">Email</span><span class=\"badge bg-danger text-white\">New</span></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-email\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/email/inbox\"><span data-lang=\"apps-email-inbox\">Inbox</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/email/details\"><span data-lang=\"apps-email-details\">Details</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/email/compose\"><span data-lang=\"apps-email-compose\">Compose</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-users\" role=\"button\"><span data-lang=\"users\">Users</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-users\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/users/contacts\"><span data-lang=\"apps-users-contacts\">Contacts</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/users/roles\"><span data-lang=\"apps-users-roles\">Roles</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/users/role-details\"><span data-lang=\"apps-users-role-details\">Role Details</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/users/permissions\"><span data-lang=\"apps-users-permissions\">Permissions</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-projects\" role=\"button\"><span data-lang=\"projects\">Projects</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-projects\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/projects/grid\"><span data-lang=\"apps-projects-grid\">My Projects</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/projects/list\"><span data-lang=\"apps-projects-list\">Projects List</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/projects/details\"><span data-lang=\"apps-projects-details\">View Project</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/projects/kanban\"><span data-lang=\"apps-projects-kanban\">Kanban Board</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/projects/team-board\"><span data-lang=\"apps-projects-team-board\">Team Board</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/projects/activity\"><span data-lang=\"apps-projects-activity\">Activity Steam</span></a></div></div>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/blazor/apps/file-manager\"><span data-lang=\"apps-file-manager\">File\r\n" +
        "                                    Manager</span></a>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/blazor/apps/chat\"><span data-lang=\"apps-chat\">Chat</span></a>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/blazor/apps/calendar\"><span data-lang=\"apps-calendar\">Calendar</span></a>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/blazor/apps/social-feed\"><span data-lang=\"apps-social-feed\">Social\r\n" +
        "                                    Feed</span></a>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-invoice\" role=\"button\"><span data-lang=\"invoice\">Invoice</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-invoice\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/invoice/list\"><span data-lang=\"apps-invoice-list\">Invoices</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/invoice/details\"><span data-lang=\"apps-invoice-details\">Single Invoice</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/invoice/create\"><span data-lang=\"apps-invoice-create\">New Invoice</span></a></div></div>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/blazor/apps/companies\"><span data-lang=\"apps-companies\">Companies</span></a>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-more-apps\" role=\"button\"><span data-lang=\"more-apps\">More Apps</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-more-apps\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/clients\"><span data-lang=\"apps-clients\">Clients</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/outlook\"><span data-lang=\"apps-outlook\">Outlook\r\n" +
        "                                            View</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/vote-list\"><span data-lang=\"apps-vote-list\">Vote List</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/issue-tracker\"><span data-lang=\"apps-issue-tracker\">Issue Tracker</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/api-keys\"><span data-lang=\"apps-api-keys\">API\r\n" +
        "                                            Keys</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/manage\"><span data-lang=\"apps-manage\">Manage\r\n" +
        "                                            Apps</span></a>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-blog\" role=\"button\"><span data-lang=\"blog\">Blog</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-blog\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/blog/list\"><span data-lang=\"apps-blog-list\">Blog List</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/blog/grid\"><span data-lang=\"apps-blog-grid\">Blog Grid</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/blog/article\"><span data-lang=\"apps-blog-article\">Article</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/blog/add\"><span data-lang=\"apps-blog-add\">Add Article</span></a></div></div>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/apps/pin-board\"><span data-lang=\"apps-pin-board\">Pin\r\n" +
        "                                            Board</span></a>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-forum\" role=\"button\"><span data-lang=\"forum\">Forum</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-forum\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/apps/forum/view\"><span data-lang=\"apps-forum-view\">Forum View</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/apps/forum/post\"><span data-lang=\"apps-forum-post\">Forum Post</span></a></div></div></div></div></div></li>\r\n" +
        "                    <li class=\"nav-item dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"nav-link dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-custom-pages\" role=\"button\"><span class=\"menu-icon\"><i class=\"ti ti-files fs-xl\"></i></span>\r\n" +
        "                            <span class=\"menu-text\" data-lang=\"custom-pages\">Custom Pages</span>\r\n" +
        "                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                        <div aria-labelledby=\"topnav-custom-pages\" class=\"dropdown-menu\"><div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-pages\" role=\"button\"><span data-lang=\"pages\">Pages</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-pages\" class=\"dropdown-menu dropdown-menu-columns\"><a class=\"dropdown-item\" href=\"/blazor/pages/profile\"><span data-lang=\"pages-profile\">Profile</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/account-settings\"><span data-lang=\"pages-account-settings\">Account Settings</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/faq\"><span data-lang=\"pages-faq\">FAQ</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/pricing\"><span data-lang=\"pages-pricing\">Pricing</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/empty\"><span data-lang=\"pages-empty\">Empty\r\n" +
        "                                            Page</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/timeline\"><span data-lang=\"pages-timeline\">Timeline</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/gallery\"><span data-lang=\"pages-gallery\">Gallery</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/sitemap\"><span data-lang=\"pages-sitemap\">Sitemap</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/search-results\"><span data-lang=\"pages-search-results\">Search Results</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/coming-soon\"><span data-lang=\"pages-coming-soon\">Coming Soon</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/privacy-policy\"><span data-lang=\"pages-privacy-policy\">Privacy Policy</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/pages/terms-conditions\"><span data-lang=\"pages-terms-conditions\">Terms &amp; Conditions</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-plugins\" role=\"button\"><span data-lang=\"plugins\">Plugins</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-plugins\" class=\"dropdown-menu dropdown-menu-columns\"><a class=\"dropdown-item\" href=\"/blazor/plugins/sortable\"><span data-lang=\"plugins-sortable\">Sortable List</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/text-diff\"><span data-lang=\"plugins-text-diff\">Text Diff</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/pdf-viewer\"><span data-lang=\"plugins-pdf-viewer\">PDF Viewer</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/i18\"><span data-lang=\"plugins-i18\">i18\r\n" +
        "                                            Support</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/sweet-alerts\"><span data-lang=\"plugins-sweet-alerts\">Sweet Alerts</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/idle-timer\"><span data-lang=\"plugins-idle-timer\">Idle Timer</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/pass-meter\"><span data-lang=\"plugins-pass-meter\">Password Meter</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/live-favicon\"><span data-lang=\"plugins-live-favicon\">Live Favicon</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/clipboard\"><span data-lang=\"plugins-clipboard\">Clipboard</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/tree-view\"><span data-lang=\"plugins-tree-view\">Tree View</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/loading-buttons\"><span data-lang=\"plugins-loading-buttons\">Loading Buttons</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/masonry\"><span data-lang=\"plugins-masonry\">Masonry</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/tour\"><span data-lang=\"plugins-tour\">Tour</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/animation\"><span data-lang=\"plugins-animation\">Animation</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/plugins/video-player\"><span data-lang=\"plugins-video-player\">Video Player</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-authentication\" role=\"button\"><span data-lang=\"authentication\">Authentication</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-authentication\" class=\"dropdown-menu\"><div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-auth-basic\" role=\"button\"><span data-lang=\"auth-basic\">Basic</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-auth-basic\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/auth/sign-in\"><span data-lang=\"auth-sign-in\">Sign In</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/sign-up\"><span data-lang=\"auth-sign-up\">Sign Up</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/reset-pass\"><span data-lang=\"auth-reset-pass\">Reset Password</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/new-pass\"><span data-lang=\"auth-new-pass\">New Password</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/two-factor\"><span data-lang=\"auth-two-factor\">Two Factor</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/lock-screen\"><span data-lang=\"auth-lock-screen\">Lock Screen</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/success-mail\"><span data-lang=\"auth-success-mail\">Success Mail</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/login-pin\"><span data-lang=\"auth-login-pin\">Login with PIN</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth/delete-account\"><span data-lang=\"auth-delete-account\">Delete Account</span></a></div></div>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-auth-card\" role=\"button\"><span data-lang=\"auth-card\">Card</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-auth-card\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/auth-card/sign-in\"><span data-lang=\"auth-card-sign-in\">Sign In</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/sign-up\"><span data-lang=\"auth-card-sign-up\">Sign Up</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/reset-pass\"><span data-lang=\"auth-card-reset-pass\">Reset Password</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/new-pass\"><span data-lang=\"auth-card-new-pass\">New Password</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/two-factor\"><span data-lang=\"auth-card-two-factor\">Two Factor</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/lock-screen\"><span data-lang=\"auth-card-lock-screen\">Lock Screen</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/success-mail\"><span data-lang=\"auth-card-success-mail\">Success Mail</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/login-pin\"><span data-lang=\"auth-card-login-pin\">Login with PIN</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-card/delete-account\"><span data-lang=\"auth-card-delete-account\">Delete Account</span></a></div></div>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-auth-split\" role=\"button\"><span data-lang=\"auth-split\">Split</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-auth-split\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/auth-split/sign-in\"><span data-lang=\"auth-split-sign-in\">Sign In</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/sign-up\"><span data-lang=\"auth-split-sign-up\">Sign Up</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/reset-pass\"><span data-lang=\"auth-split-reset-pass\">Reset Password</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/new-pass\"><span data-lang=\"auth-split-new-pass\">New Password</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/two-factor\"><span data-lang=\"auth-split-two-factor\">Two Factor</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/lock-screen\"><span data-lang=\"auth-split-lock-screen\">Lock Screen</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/success-mail\"><span data-lang=\"auth-split-success-mail\">Success Mail</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/login-pin\"><span data-lang=\"auth-split-login-pin\">Login with PIN</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/auth-split/delete-account\"><span data-lang=\"auth-split-delete-account\">Delete Account</span></a></div></div></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-error-pages\" role=\"button\"><span data-lang=\"error-pages\">Error Pages</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-error-pages\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/error/400\"><span data-lang=\"error-400\">400 Bad\r\n" +
        "                                            Request</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/error/401\"><span data-lang=\"error-401\">401\r\n" +
        "                                            Unauthorized</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/error/403\"><span data-lang=\"error-403\">403\r\n" +
        "                                            Forbidden</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/error/404\"><span data-lang=\"error-404\">404 Not\r\n" +
        "                                            Found</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/error/408\"><span data-lang=\"error-408\">408 Request\r\n" +
        "                                            Timeout</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/error/500\"><span data-lang=\"error-500\">500 Internal\r\n" +
        "                                            Server</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/error/maintenance\"><span data-lang=\"error-maintenance\">Maintenance</span></a></div></div></div></li>\r\n" +
        "                    <li class=\"nav-item dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"nav-link dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-layouts\" role=\"button\"><span class=\"menu-icon\"><i class=\"ti ti-table-column fs-xl\"></i></span>\r\n" +
        "                            <span class=\"menu-text\" data-lang=\"layouts\">Layouts</span>\r\n" +
        "                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                        <div aria-labelledby=\"topnav-layouts\" class=\"dropdown-menu\"><div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-layout-options\" role=\"button\"><span data-lang=\"layout-options\">Layout Options</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-layout-options\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/layouts/scrollable\" target=\"_blank\"><span data-lang=\"layouts-scrollable\">Scrollable</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/compact\" target=\"_blank\"><span data-lang=\"layouts-compact\">Compact</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/boxed\" target=\"_blank\"><span data-lang=\"layouts-boxed\">Boxed</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/horizontal\" target=\"_blank\"><span data-lang=\"layouts-horizontal\">Horizontal</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/preloader\" target=\"_blank\"><span data-lang=\"layouts-preloader\">Preloader</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-sidebars\" role=\"button\"><span data-lang=\"sidebars\">Sidebars</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-sidebars\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/light\" target=\"_blank\"><span data-lang=\"layouts-sidebar-light\">Light Menu</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/gradient\" target=\"_blank\"><span data-lang=\"layouts-sidebar-gradient\">Gradient Menu</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/gray\" target=\"_blank\"><span data-lang=\"layouts-sidebar-gray\">Gray Menu</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/image\" target=\"_blank\"><span data-lang=\"layouts-sidebar-image\">Image Menu</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/compact\" target=\"_blank\"><span data-lang=\"layouts-sidebar-compact\">Compact Menu</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/on-hover\" target=\"_blank\"><span data-lang=\"layouts-sidebar-on-hover\">On Hover Menu</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/on-hover-active\" target=\"_blank\"><span data-lang=\"layouts-sidebar-on-hover-active\">On Hover\r\n" +
        "                                            Active</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/offcanvas\" target=\"_blank\"><span data-lang=\"layouts-sidebar-offcanvas\">Offcanvas Menu</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/no-icons\" target=\"_blank\"><span data-lang=\"layouts-sidebar-no-icons\">No Icons with Lines</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/sidebar/with-lines\" target=\"_blank\"><span data-lang=\"layouts-sidebar-with-lines\">Sidebar with Lines</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-topbar\" role=\"button\"><span data-lang=\"topbar\">Topbar</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-topbar\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/layouts/topbar/dark\" target=\"_blank\"><span data-lang=\"layouts-topbar-dark\">Dark Topbar</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/topbar/gray\" target=\"_blank\"><span data-lang=\"layouts-topbar-gray\">Gray Topbar</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/layouts/topbar/gradient\" target=\"_blank\"><span data-lang=\"layouts-topbar-gradient\">Gradient Topbar</span></a></div></div></div></li>\r\n" +
        "                    <li class=\"nav-item dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"nav-link dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-components\" role=\"button\"><span class=\"menu-icon\"><i class=\"ti ti-components fs-xl\"></i></span>\r\n" +
        "                            <span class=\"menu-text\" data-lang=\"components\">Components</span>\r\n" +
        "                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                        <div aria-labelledby=\"topnav-components\" class=\"dropdown-menu\"><div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-base-ui\" role=\"button\"><span data-lang=\"base-ui\">Base UI</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-base-ui\" class=\"dropdown-menu dropdown-menu-columns\"><a class=\"dropdown-item\" href=\"/blazor/ui/accordions\"><span data-lang=\"ui-accordions\">Accordions</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/alerts\"><span data-lang=\"ui-alerts\">Alerts</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/images\"><span data-lang=\"ui-images\">Images</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/badges\"><span data-lang=\"ui-badges\">Badges</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/breadcrumb\"><span data-lang=\"ui-breadcrumb\">Breadcrumb</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/buttons\"><span data-lang=\"ui-buttons\">Buttons</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/cards\"><span data-lang=\"ui-cards\">Cards</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/carousel\"><span data-lang=\"ui-carousel\">Carousel</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/collapse\"><span data-lang=\"ui-collapse\">Collapse</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/colors\"><span data-lang=\"ui-colors\">Colors</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/dropdowns\"><span data-lang=\"ui-dropdowns\">Dropdowns</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/videos\"><span data-lang=\"ui-videos\">Videos</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/grid\"><span data-lang=\"ui-grid\">Grid\r\n" +
        "                                            Options</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/links\"><span data-lang=\"ui-links\">Links</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/list-group\"><span data-lang=\"ui-list-group\">List\r\n" +
        "                                            Group</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/modals\"><span data-lang=\"ui-modals\">Modals</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/notifications\"><span data-lang=\"ui-notifications\">Notifications</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/offcanvas\"><span data-lang=\"ui-offcanvas\">Offcanvas</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/placeholders\"><span data-lang=\"ui-placeholders\">Placeholders</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/pagination\"><span data-lang=\"ui-pagination\">Pagination</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/popovers\"><span data-lang=\"ui-popovers\">Popovers</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/progress\"><span data-lang=\"ui-progress\">Progress</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/scrollspy\"><span data-lang=\"ui-scrollspy\">Scrollspy</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/spinners\"><span data-lang=\"ui-spinners\">Spinners</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/tabs\"><span data-lang=\"ui-tabs\">Tabs</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/tooltips\"><span data-lang=\"ui-tooltips\">Tooltips</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/typography\"><span data-lang=\"ui-typography\">Typography</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/ui/utilities\"><span data-lang=\"ui-utilities\">Utilities</span></a></div></div>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/widgets\"><span data-lang=\"widgets\">Widgets</span></a>\r\n" +
        "                            <a class=\"dropdown-item\" href=\"/metrics\"><span data-lang=\"metrics\">Metrics</span></a>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-charts\" role=\"button\"><span data-lang=\"charts\">Charts</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-charts\" class=\"dropdown-menu\"><div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-apex-charts\" role=\"button\"><span data-lang=\"apex-charts\">Apex Charts</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-apex-charts\" class=\"dropdown-menu dropdown-menu-columns\"><a class=\"dropdown-item\" href=\"/blazor/charts/apex/area\"><span data-lang=\"charts-apex-area\">Area</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/bar\"><span data-lang=\"charts-apex-bar\">Bar</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/bubble\"><span data-lang=\"charts-apex-bubble\">Bubble</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/candlestick\"><span data-lang=\"charts-apex-candlestick\">Candlestick</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/column\"><span data-lang=\"charts-apex-column\">Column</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/heatmap\"><span data-lang=\"charts-apex-heatmap\">Heatmap</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/line\"><span data-lang=\"charts-apex-line\">Line</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/mixed\"><span data-lang=\"charts-apex-mixed\">Mixed</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/timeline\"><span data-lang=\"charts-apex-timeline\">Timeline</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/boxplot\"><span data-lang=\"charts-apex-boxplot\">Boxplot</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/treemap\"><span data-lang=\"charts-apex-treemap\">Treemap</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/pie\"><span data-lang=\"charts-apex-pie\">Pie</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/radar\"><span data-lang=\"charts-apex-radar\">Radar</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/radialbar\"><span data-lang=\"charts-apex-radialbar\">RadialBar</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/scatter\"><span data-lang=\"charts-apex-scatter\">Scatter</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/polar-area\"><span data-lang=\"charts-apex-polar-area\">Polar Area</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/sparklines\"><span data-lang=\"charts-apex-sparklines\">Sparklines</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/range\"><span data-lang=\"charts-apex-range\">Range</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/funnel\"><span data-lang=\"charts-apex-funnel\">Funnel</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/apex/slope\"><span data-lang=\"charts-apex-slope\">Slope</span></a></div></div>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-echarts\" role=\"button\"><span data-lang=\"echarts\">Echarts</span>\r\n" +
        "                                            <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-echarts\" class=\"dropdown-menu dropdown-menu-columns\"><a class=\"dropdown-item\" href=\"/blazor/charts/echart/line\"><span data-lang=\"charts-echart-line\">Line</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/bar\"><span data-lang=\"charts-echart-bar\">Bar</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/pie\"><span data-lang=\"charts-echart-pie\">Pie</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/scatter\"><span data-lang=\"charts-echart-scatter\">Scatter</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/geo-map\"><span data-lang=\"charts-echart-geo-map\">GEO Map</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/gauge\"><span data-lang=\"charts-echart-gauge\">Gauge</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/candlestick\"><span data-lang=\"charts-echart-candlestick\">Candlestick</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/area\"><span data-lang=\"charts-echart-area\">Area</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/radar\"><span data-lang=\"charts-echart-radar\">Radar</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/heatmap\"><span data-lang=\"charts-echart-heatmap\">Heatmap</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/charts/echart/other\"><span data-lang=\"charts-echart-other\">Other</span></a></div></div></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-forms\" role=\"button\"><span data-lang=\"forms\">Forms</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-forms\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/form/elements\"><span data-lang=\"form-elements\">Basic\r\n" +
        "                                            Elements</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/pickers\"><span data-lang=\"form-pickers\">Pickers</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/select\"><span data-lang=\"form-select\">Select</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/validation\"><span data-lang=\"form-validation\">Validation</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/wizard\"><span data-lang=\"form-wizard\">Wizard</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/fileuploads\"><span data-lang=\"form-fileuploads\">File Uploads</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/text-editors\"><span data-lang=\"form-text-editors\">Text Editors</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/range-slider\"><span data-lang=\"form-range-slider\">Range Slider</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/layout\"><span data-lang=\"form-layout\">Layouts</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/form/other-plugin\"><span data-lang=\"form-other-plugin\">Other Plugins</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-tables\" role=\"button\"><span data-lang=\"tables\">Tables</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-tables\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/tables/static\"><span data-lang=\"tables-static\">Static Tables</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/tables/custom\"><span data-lang=\"tables-custom\">Custom Tables</span></a>\r\n" +
        "                                    <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-datatables\" role=\"button\"><span data-lang=\"datatables\">DataTables</span><span class=\"badge bg-success text-white\">15</span></a>\r\n" +
        "                                        <div aria-labelledby=\"topnav-submenu-datatables\" class=\"dropdown-menu dropdown-menu-columns\"><a class=\"dropdown-item\" href=\"/blazor/tables/datatables/basic\"><span data-lang=\"tables-datatables-basic\">Basic</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/export-data\"><span data-lang=\"tables-datatables-export-data\">Export Data</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/select\"><span data-lang=\"tables-datatables-select\">Select</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/ajax\"><span data-lang=\"tables-datatables-ajax\">Ajax</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/javascript\"><span data-lang=\"tables-datatables-javascript\">Javascript\r\n" +
        "                                                    Source</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/rendering\"><span data-lang=\"tables-datatables-rendering\">Data Rendering</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/scroll\"><span data-lang=\"tables-datatables-scroll\">Scroll</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/fixed-columns\"><span data-lang=\"tables-datatables-fixed-columns\">Fixed Columns</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/fixed-header\"><span data-lang=\"tables-datatables-fixed-header\">Fixed Header</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/columns\"><span data-lang=\"tables-datatables-columns\">Show &amp; Hide\r\n" +
        "                                                    Column</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/child-rows\"><span data-lang=\"tables-datatables-child-rows\">Child Rows</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/column-searching\"><span data-lang=\"tables-datatables-column-searching\">Column\r\n" +
        "                                                    Searching</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/range-search\"><span data-lang=\"tables-datatables-range-search\">Range Search</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/rows-add\"><span data-lang=\"tables-datatables-rows-add\">Add Rows</span></a>\r\n" +
        "                                            <a class=\"dropdown-item\" href=\"/blazor/tables/datatables/checkbox-select\"><span data-lang=\"tables-datatables-checkbox-select\">Checkbox\r\n" +
        "                                                    Select</span></a></div></div></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-icons\" role=\"button\"><span data-lang=\"icons\">Icons</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-icons\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/icons/tabler\"><span data-lang=\"icons-tabler\">Tabler</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/icons/lucide\"><span data-lang=\"icons-lucide\">Lucide</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/icons/flags\"><span data-lang=\"icons-flags\">Flags</span></a></div></div>\r\n" +
        "                            <div class=\"dropdown\"><a aria-expanded=\"false\" aria-haspopup=\"true\" class=\"dropdown-item dropdown-toggle drop-arrow-none\" data-bs-toggle=\"dropdown\" href=\"#\" id=\"topnav-submenu-maps\" role=\"button\"><span data-lang=\"maps\">Maps</span>\r\n" +
        "                                    <div class=\"menu-arrow\"></div></a>\r\n" +
        "                                <div aria-labelledby=\"topnav-submenu-maps\" class=\"dropdown-menu\"><a class=\"dropdown-item\" href=\"/blazor/maps/google\"><span data-lang=\"maps-google\">Google\r\n" +
        "                                            Maps</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/maps/vector\"><span data-lang=\"maps-vector\">Vector\r\n" +
        "                                            Maps</span></a>\r\n" +
        "                                    <a class=\"dropdown-item\" href=\"/blazor/maps/leaflet\"><span data-lang=\"maps-leaflet\">Leaflet\r\n" +
        "                                            Maps</span></a></div></div></div></li></ul></div></nav></nav></header>";

    /// <summary>
    /// Writes one frame with the fixed sequence number 0 and fixed content, so every render
    /// produces the same single-frame tree. The renderer treats that markup as opaque. No element
    /// inside it can take a Blazor event handler, binding or element reference. Adding any of these
    /// means replacing the string with builder calls such as OpenElement and AddAttribute for that
    /// part of the menu.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The whole menu goes in as a single markup frame, so the renderer passes the string to
        // the page as raw HTML, neither encoding it nor checking its structure. Any ampersand,
        // angle bracket or quote meant to show as text must already be written as an entity in the
        // constant, as "Terms &amp; Conditions" and "Show &amp; Hide" are. A missing or extra
        // closing tag is not caught at build time either; the browser's HTML parser repairs it in
        // its own way, which can move every later menu under the wrong parent.
        builder.AddMarkupContent(0, NavigationMarkup);
    }
}
