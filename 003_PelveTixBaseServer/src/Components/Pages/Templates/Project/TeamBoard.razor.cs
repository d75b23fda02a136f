/*
 * Serves a fixed team-board page. The component renders a page container holding a breadcrumb
 * component and one large block of prebuilt HTML with six team cards. Once the page is live in the
 * browser, it calls two global JavaScript functions. It holds no state, so BuildRenderTree emits
 * the same frames on every render, and the board markup reaches Blazor as raw text rather than as
 * elements it tracks. The nested render-mode attribute gives the page server interactivity, which
 * is what lets OnAfterRenderAsync and the injected JS runtime run at all. The two calls happen
 * once per component instance, with loadConfig finishing before loadApps starts.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Project
{
    /// <summary>
    /// The Route attribute makes this component reachable at that path; if another routable
    /// component declared the same template, route matching would fail as ambiguous. The second
    /// attribute is the nested InteractiveServerRenderModeAttribute below, qualified by the class
    /// name and written without its Attribute suffix, which C# allows. It is what gives this
    /// component server interactivity, and both after-render callbacks and JS interop only run for
    /// an interactive component.
    /// </summary>
    [Route("/blazor/templates/project-team-board"), TeamBoard.InteractiveServerRenderMode]
    public class TeamBoard : ComponentBase
    {
        /// <summary>
        /// Holds the whole board as one compile-time constant; the + joins of literals are folded
        /// into a single string, so nothing is concatenated at runtime. Its six cards, IT-01 to
        /// IT-06, carry fixed text for names, counts, budgets, percentages and timestamps, and no
        /// field or parameter feeds into it. Each card's "Total N members" line matches its avatar
        /// count (4, 6, 3, 5, 7, 5), and each progress label equals its bar width, for example 65%
        /// and width: 65% on the first card. Editing one value without its partner makes the two
        /// disagree on screen.
        /// </summary>
        private const string BoardMarkup =
            "<div class=\"row justify-content-center\"><div class=\"col-xxl-10\"><div class=\"d-flex align-items-sm-center flex-sm-row flex-column mb-3\"><div class=\"flex-grow-1\"><h4 class=\"fs-xl mb-1\">Manage Teams</h4>\r\n" +
            "                    <p class=\"text-muted mb-0\">Assign roles to streamline teamwork and secure access.</p></div>\r\n\r\n" +
            "                <div class=\"text-end\"><a href=\"javascript: void(0);\" class=\"btn btn-success\"><i class=\"ti ti-plus me-1\"></i> Add New Team\r\n" +
            "                    </a></div></div>\r\n\r\n" +
            "            <div class=\"row\"><div class=\"col-md-6 col-lg-4\"><div class=\"card card-h-100\"><div class=\"card-header\"><h4 class=\"card-title\">IT-01 - Design Team <span class=\"ms-2 badge badge-label text-bg-primary\">New</span></h4>\r\n" +
            "                            <div class=\"dropdown ms-auto\"><a href=\"#\" class=\"text-muted fs-xl\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical\"></i></a>\r\n" +
            "                                <ul class=\"dropdown-menu dropdown-menu-end\"><li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-eye me-2\"></i>View</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-edit me-2\"></i>Edit</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item text-danger\" href=\"#\"><i class=\"ti ti-trash me-2\"></i>Remove</a></li></ul></div></div>\r\n" +
            "                        <div class=\"card-body d-flex flex-column justify-content-between\"><p class=\"mb-2 text-muted\">Total 4 members</p>\r\n" +
            "                            <div class=\"avatar-group avatar-group-sm mb-3\"><div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-7.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-8.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-9.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-10.jpg\" alt class=\"rounded-circle avatar-sm\"></div></div>\r\n\r\n" +
            "                            <div class=\"mb-3\"><h5 class=\"fs-base mb-2\">About Team:</h5>\r\n" +
            "                                <p class=\"text-muted\">The Design Team focuses on creating intuitive user\r\n" +
            "                                    experiences and visually appealing interfaces. We handle UI/UX design,\r\n" +
            "                                    prototyping, and brand consistency across all digital products.</p></div>\r\n\r\n" +
            "                            <div class=\"row\"><div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2 mb-3 mb-xl-0\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-layout-kanban fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Projects</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">25</p></div></div></div>\r\n\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-award fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Ranking</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">#5</p></div></div></div>\r\n\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-wallet fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Budgets</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">$20.3M</p></div></div></div></div>\r\n\r\n" +
            "                            <div class=\"my-3\"><div class=\"d-flex align-items-center justify-content-between mb-2\"><p class=\"mb-0 text-muted fw-semibold fs-xxs\">Status of current project</p>\r\n" +
            "                                    <p class=\"fw-semibold mb-0\">65%</p></div>\r\n" +
            "                                <div class=\"progress progress-md\"><div class=\"progress-bar\" style=\"width: 65%;\"></div></div></div>\r\n\r\n" +
            "                            <div class=\"d-flex justify-content-between align-items-center\"><span class=\"text-muted fs-xs\"><i class=\"ti ti-clock me-1\"></i>Updated 1 hour ago</span>\r\n" +
            "                                <a href=\"#\" class=\"btn btn-sm btn-primary rounded-pill\">Details</a></div></div></div></div> \r\n\r\n" +
            "                <div class=\"col-md-6 col-lg-4\"><div class=\"card card-h-100\"><div class=\"card-header\"><h4 class=\"card-title\">IT-02 - Development Team</h4>\r\n" +
            "                            <div class=\"dropdown ms-auto\"><a href=\"#\" class=\"text-muted fs-xl\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical\"></i></a>\r\n" +
            "                                <ul class=\"dropdown-menu dropdown-menu-end\"><li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-eye me-2\"></i>View</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-edit me-2\"></i>Edit</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item text-danger\" href=\"#\"><i class=\"ti ti-trash me-2\"></i>Remove</a></li></ul></div></div>\r\n" +
            "                        <div class=\"card-body d-flex flex-column justify-content-between\"><p class=\"mb-2 text-muted\">Total 6 members</p>\r\n" +
            "                            <div class=\"avatar-group avatar-group-sm mb-3\"><div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-2.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-3.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-4.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-5.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-6.jpg\" alt class=\"rounded-circle avatar-sm\"></div></div>\r\n\r\n" +
            "                            <div class=\"mb-3\"><h5 class=\"fs-base mb-2\">About Team:</h5>\r\n" +
            "                                <p class=\"text-muted\">The Development Team builds and maintains core product\r\n" +
            "                                    features, ensuring robust performance, scalability, and code quality across\r\n" +
            "                                    all platforms. We specialize in full-stack development and agile\r\n" +
            "                                    delivery.</p></div>\r\n\r\n" +
            "                            <div class=\"row\"><div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2 mb-3 mb-xl-0\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-code fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Projects</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">42</p></div></div></div>\r\n\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-chart-bar fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Ranking</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">#2</p></div></div></div>\r\n\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-wallet fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Budgets</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">$32.7M</p></div></div></div></div>\r\n\r\n" +
            "                            <div class=\"my-3\"><div class=\"d-flex align-items-center justify-content-between mb-2\"><p class=\"mb-0 text-muted fw-semibold fs-xxs\">Status of current project</p>\r\n" +
            "                                    <p class=\"fw-semibold mb-0\">78%</p></div>\r\n" +
            "                                <div class=\"progress progress-md\"><div class=\"progress-bar\" style=\"width: 78%;\"></div></div></div>\r\n\r\n" +
            "                            <div class=\"d-flex justify-content-between align-items-center\"><span class=\"text-muted fs-xs\"><i class=\"ti ti-clock me-1\"></i>Updated 30 mins ago</span>\r\n" +
            "                                <a href=\"#\" class=\"btn btn-sm btn-primary rounded-pill\">Details</a></div></div></div></div>\r\n\r\n" +
            "                <div class=\"col-md-6 col-lg-4\"><div class=\"card card-h-100\"><div class=\"card-header\"><h4 class=\"card-title\">IT-03 - Administrator Team</h4>\r\n" +
            "                            <div class=\"dropdown ms-auto\"><a href=\"#\" class=\"text-muted fs-xl\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical\"></i></a>\r\n" +
            "                                <ul class=\"dropdown-menu dropdown-menu-end\"><li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-eye me-2\"></i>View</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-edit me-2\"></i>Edit</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item text-danger\" href=\"#\"><i class=\"ti ti-trash me-2\"></i>Remove</a></li></ul></div></div>\r\n" +
            "                        <div class=\"card-body d-flex flex-column justify-content-between\"><p class=\"mb-2 text-muted\">Total 3 members</p>\r\n" +
            "                            <div class=\"avatar-group avatar-group-sm mb-3\"><div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-10.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-9.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-8.jpg\" alt class=\"rounded-circle avatar-sm\"></div></div>\r\n" +
            "                            <div class=\"mb-3\"><h5 class=\"fs-base mb-2\">About Team:</h5>\r\n" +
            "                                <p class=\"text-muted\">The Administrator Team manages system settings, user\r\n" +
            "                                    roles, permissions, and ensures data security and compliance across\r\n" +
            "                                    platforms.</p></div>\r\n" +
            "                            <div class=\"row\"><div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2 mb-3 mb-xl-0\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-settings fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Tasks</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">18</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-activity fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Ranking</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">#6</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-shield-check fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Access</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">Full</p></div></div></div></div>\r\n" +
            "                            <div class=\"my-3\"><div class=\"d-flex align-items-center justify-content-between mb-2\"><p class=\"mb-0 text-muted fw-semibold fs-xxs\">Status of current ops</p>\r\n" +
            "                                    <p class=\"fw-semibold mb-0\">53%</p></div>\r\n" +
            "                                <div class=\"progress progress-md\"><div class=\"progress-bar\" style=\"width: 53%;\"></div></div></div>\r\n" +
            "                            <div class=\"d-flex justify-content-between align-items-center\"><span class=\"text-muted fs-xs\"><i class=\"ti ti-clock me-1\"></i>Updated 45 mins ago</span>\r\n" +
            "                                <a href=\"#\" class=\"btn btn-sm btn-primary rounded-pill\">Details</a></div></div></div></div>\r\n\r\n" +
            "                <div class=\"col-md-6 col-lg-4\"><div class=\"card card-h-100\"><div class=\"card-header\"><h4 class=\"card-title\">IT-04 - Finance Team</h4>\r\n" +
            "                            <div class=\"dropdown ms-auto\"><a href=\"#\" class=\"text-muted fs-xl\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical\"></i></a>\r\n" +
            "                                <ul class=\"dropdown-menu dropdown-menu-end\"><li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-eye me-2\"></i>View</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-edit me-2\"></i>Edit</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item text-danger\" href=\"#\"><i class=\"ti ti-trash me-2\"></i>Remove</a></li></ul></div></div>\r\n" +
            "                        <div class=\"card-body d-flex flex-column justify-content-between\"><p class=\"mb-2 text-muted\">Total 5 members</p>\r\n" +
            "                            <div class=\"avatar-group avatar-group-sm mb-3\"><div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-2.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-10.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-8.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-3.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" alt class=\"rounded-circle avatar-sm\"></div></div>\r\n" +
            "                            <div class=\"mb-3\"><h5 class=\"fs-base mb-2\">About Team:</h5>\r\n" +
            "                                <p class=\"text-muted\">The Finance Team handles budgeting, forecasts, and\r\n" +
            "                                    financial analysis. We ensure transparency and strategic alignment with\r\n" +
            "                                    business goals.</p></div>\r\n" +
            "                            <div class=\"row\"><div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2 mb-3 mb-xl-0\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-calculator fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Reports</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">30</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-trending-up fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Ranking</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">#3</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-currency-euro fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Budgets</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">$28.9M</p></div></div></div></div>\r\n" +
            "                            <div class=\"my-3\"><div class=\"d-flex align-items-center justify-content-between mb-2\"><p class=\"mb-0 text-muted fw-semibold fs-xxs\">Q2 Audit Progress</p>\r\n" +
            "                                    <p class=\"fw-semibold mb-0\">72%</p></div>\r\n" +
            "                                <div class=\"progress progress-md\"><div class=\"progress-bar\" style=\"width: 72%;\"></div></div></div>\r\n" +
            "                            <div class=\"d-flex justify-content-between align-items-center\"><span class=\"text-muted fs-xs\"><i class=\"ti ti-clock me-1\"></i>Updated 20 mins ago</span>\r\n" +
            "                                <a href=\"#\" class=\"btn btn-sm btn-primary rounded-pill\">Details</a></div></div></div></div>\r\n\r\n\r\n" +
            "                <div class=\"col-md-6 col-lg-4\"><div class=\"card card-h-100\"><div class=\"card-header\"><h4 class=\"card-title\">IT-05 - Marketing Team</h4>\r\n" +
            "                            <div class=\"dropdown ms-auto\"><a href=\"#\" class=\"text-muted fs-xl\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical\"></i></a>\r\n" +
            "                                <ul class=\"dropdown-menu dropdown-menu-end\"><li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-eye me-2\"></i>View</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-edit me-2\"></i>Edit</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item text-danger\" href=\"#\"><i class=\"ti ti-trash me-2\"></i>Remove</a></li></ul></div></div>\r\n" +
            "                        <div class=\"card-body d-flex flex-column justify-content-between\"><p class=\"mb-2 text-muted\">Total 7 members</p>\r\n" +
            "                            <div class=\"avatar-group avatar-group-sm mb-3\"><div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-9.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-3.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-5.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-7.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-10.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-2.jpg\" alt class=\"rounded-circle avatar-sm\"></div></div>\r\n" +
            "                            <div class=\"mb-3\"><h5 class=\"fs-base mb-2\">About Team:</h5>\r\n" +
            "                                <p class=\"text-muted\">The Marketing Team manages branding, campaigns, and\r\n" +
            "                                    audience engagement. We drive growth through creative storytelling and\r\n" +
            "                                    data-driven strategies.</p></div>\r\n" +
            "                            <div class=\"row\"><div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2 mb-3 mb-xl-0\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-speakerphone fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Campaigns</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">18</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-chart-arcs fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Reach</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">1.2M</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-currency-bitcoin fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Budgets</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">$12.4M</p></div></div></div></div>\r\n" +
            "                            <div class=\"my-3\"><div class=\"d-flex align-items-center justify-content-between mb-2\"><p class=\"mb-0 text-muted fw-semibold fs-xxs\">Campaign Completion</p>\r\n" +
            "                                    <p class=\"fw-semibold mb-0\">60%</p></div>\r\n" +
            "                                <div class=\"progress progress-md\"><div class=\"progress-bar\" style=\"width: 60%;\"></div></div></div>\r\n" +
            "                            <div class=\"d-flex justify-content-between align-items-center\"><span class=\"text-muted fs-xs\"><i class=\"ti ti-clock me-1\"></i>Updated 45 mins ago</span>\r\n" +
            "                                <a href=\"#\" class=\"btn btn-sm btn-primary rounded-pill\">Details</a></div></div></div></div>\r\n\r\n\r\n" +
            "                <div class=\"col-md-6 col-lg-4\"><div class=\"card card-h-100\"><div class=\"card-header\"><h4 class=\"card-title\">IT-06 - Graphic Team</h4>\r\n" +
            "                            <div class=\"dropdown ms-auto\"><a href=\"#\" class=\"text-muted fs-xl\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical\"></i></a>\r\n" +
            "                                <ul class=\"dropdown-menu dropdown-menu-end\"><li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-eye me-2\"></i>View</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-edit me-2\"></i>Edit</a></li>\r\n" +
            "                                    <li><a class=\"dropdown-item text-danger\" href=\"#\"><i class=\"ti ti-trash me-2\"></i>Remove</a></li></ul></div></div>\r\n" +
            "                        <div class=\"card-body d-flex flex-column justify-content-between\"><p class=\"mb-2 text-muted\">Total 5 members</p>\r\n" +
            "                            <div class=\"avatar-group avatar-group-sm mb-3\"><div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-9.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-10.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-7.jpg\" alt class=\"rounded-circle avatar-sm\"></div>\r\n" +
            "                                <div class=\"avatar\"><img src=\"/base/inspinia-blazor/images/users/user-6.jpg\" alt class=\"rounded-circle avatar-sm\"></div></div>\r\n\r\n" +
            "                            <div class=\"mb-3\"><h5 class=\"fs-base mb-2\">About Team:</h5>\r\n" +
            "                                <p class=\"text-muted\">The Graphic Team brings visual concepts to life. We handle\r\n" +
            "                                    illustrations, digital assets, brand collateral, and motion graphics to\r\n" +
            "                                    support product and marketing teams.</p></div>\r\n\r\n" +
            "                            <div class=\"row\"><div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2 mb-3 mb-xl-0\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-brush fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Designs</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">36</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-photo fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Assets</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">89</p></div></div></div>\r\n" +
            "                                <div class=\"col-xl-4 col-md-6\"><div class=\"d-flex gap-2\"><div class=\"avatar-sm flex-shrink-0\"><span class=\"avatar-title text-bg-light rounded-circle\"><i class=\"ti ti-currency-euro fs-lg text-primary\"></i></span></div>\r\n" +
            "                                        <div><h6 class=\"mb-1 text-muted text-uppercase\">Budgets</h6>\r\n" +
            "                                            <p class=\"fw-medium mb-0\">$8.1M</p></div></div></div></div>\r\n\r\n" +
            "                            <div class=\"my-3\"><div class=\"d-flex align-items-center justify-content-between mb-2\"><p class=\"mb-0 text-muted fw-semibold fs-xxs\">Current Load</p>\r\n" +
            "                                    <p class=\"fw-semibold mb-0\">82%</p></div>\r\n" +
            "                                <div class=\"progress progress-md\"><div class=\"progress-bar\" style=\"width: 82%;\"></div></div></div>\r\n\r\n" +
            "                            <div class=\"d-flex justify-content-between align-items-center\"><span class=\"text-muted fs-xs\"><i class=\"ti ti-clock me-1\"></i>Updated 10 mins ago</span>\r\n" +
            "                                <a href=\"#\" class=\"btn btn-sm btn-primary rounded-pill\">Details</a></div></div></div></div></div></div></div>";

        /// <summary>
        /// Set by the framework's dependency injection before any lifecycle method runs; [Inject]
        /// works on this private property just as on a public one. Under server interactivity the
        /// runtime sends calls to the browser over the circuit, so calls through it are only valid
        /// once the component has rendered interactively. That is why it is used only inside
        /// OnAfterRenderAsync and never while building the render tree.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Builds the page by hand with RenderTreeBuilder instead of Razor markup. Nothing here
        /// depends on state, so each render produces identical frames and re-renders leave the
        /// browser DOM as it was. The first argument of each call is a sequence number that ties
        /// the frame to its place in this source, so the diff can match frames between renders.
        /// These numbers must stay literal constants in increasing order; computing them at
        /// runtime, for instance from a loop counter, would defeat that matching.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Opens the container div that wraps both the breadcrumb and the board. It stays open
            // until the CloseElement at the end of this method, so every frame added in between
            // becomes its child in the DOM. The container is the only element this method creates
            // itself; all other elements come from PageBreadcrumb or from the raw board markup.
            builder.OpenElement(0, "div");
            // Attributes must be added directly after OpenElement and before any child frame.
            // Moving this call below the breadcrumb component would make the builder throw an
            // InvalidOperationException at render time. container-fluid is Bootstrap's full-width
            // container class, so the board spans the available width, and the board's own
            // col-xxl-10 column then narrows it on very wide screens.
            builder.AddAttribute(1, "class", "container-fluid");

            // Opens a child component frame for PageBreadcrumb inside the container, and the
            // parameter calls that follow belong to it until CloseComponent. Sequence number 2
            // continues the increasing order after the container's element and attribute frames.
            // Keeping the component's identity at this sequence lets Blazor reuse the same
            // breadcrumb instance across re-renders instead of creating a new one.
            builder.OpenComponent<PageBreadcrumb>(2);
            // Component parameters are matched by their string name, so the compiler does not
            // check this. If PageBreadcrumb has no settable parameter named Title, setting
            // parameters fails at runtime when the page first renders. The value is a constant
            // string, and Blazor treats unchanged string parameters as unchanged, so a re-render
            // of this page does not force the breadcrumb to re-render.
            builder.AddComponentParameter(3, "Title", "Team Board");
            // Passed the same way as Title, so a renamed or misspelled parameter only shows up at
            // runtime, not at build time. Title and SubTitle are the only values this page sends.
            // Any other parameter PageBreadcrumb may have keeps whatever default that component
            // itself sets, because nothing here supplies it.
            builder.AddComponentParameter(4, "SubTitle", "Projects");
            // Closes the PageBreadcrumb frame. Each OpenComponent needs exactly one matching
            // CloseComponent; without it, the markup frames after it would be nested as the
            // breadcrumb's content, and the render would fail on the unbalanced tree. The
            // container div is still open at this point and only closes further down.
            builder.CloseComponent();

            // Inserts only whitespace, a line break followed by four spaces, as a markup frame
            // between the breadcrumb and the board. In the DOM it becomes a whitespace text node
            // inside the container. It has its own sequence number 5, so the board keeps number 6,
            // and the order of frames in the diff stays fixed.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Adds the whole board as a single markup frame. Blazor writes the string into the DOM
            // unescaped and does not model the elements inside it, so none of them can carry
            // @onclick handlers or bindings, and any text placed in the constant is read as HTML.
            // The dropdown toggles therefore rely on Bootstrap's data-bs-toggle script rather than
            // on Blazor. The first literal opens the outer row and column, and only the last one
            // closes them, so any edit must keep the tags balanced across the whole string.
            builder.AddMarkupContent(6, BoardMarkup);

            // Closes the container div opened at the start of the method. With this call the
            // frames balance, since the one element and the one component are each opened and
            // closed exactly once. The breadcrumb and both markup frames end up as the container's
            // children, in the order they were added.
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after each render that reaches the browser. With server interactivity it is not
        /// called while the page is prerendered, only once the circuit is connected and the
        /// component has rendered interactively. By then the board markup from BuildRenderTree is
        /// already in the browser DOM, so the JavaScript called below finds the elements in place.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // firstRender is true only on the first render of this component instance, so the two
            // JavaScript calls run once per instance and later re-renders skip them. Navigating
            // away to another page and back creates a new instance of the component, and for that
            // new instance the calls run again.
            if (firstRender)
            {
                // Calls a global function named loadConfig on the browser window through JS
                // interop and waits for it to finish. If no function with that name exists or it
                // throws, a JSException is raised here and loadApps is never reached. The
                // exception is unhandled in a lifecycle method, so it ends the user's circuit.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Starts only after loadConfig has completed, so the two functions run in that
                // order and never overlap. Starting both together, for example with Task.WhenAll,
                // would drop that ordering. InvokeVoidAsync returns no value, so anything the
                // JavaScript function returns is discarded.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// A private attribute type that sets the render mode for this component. It derives from
        /// the abstract RenderModeAttribute, and its only member supplies the mode through the Mode
        /// property. Being nested and private, it can only be applied within TeamBoard. It is
        /// sealed, so nothing can derive from it.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns RenderMode.InteractiveServer, which prerenders by default. The page is first
            /// rendered to static HTML on the server, then rendered again interactively once the
            /// circuit connects. Only the interactive render calls OnAfterRenderAsync, so the
            /// JavaScript calls happen after the connection exists.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
