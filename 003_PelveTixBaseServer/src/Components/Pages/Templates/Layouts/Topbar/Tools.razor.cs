/*
 * Renders a static dashboard page from one fixed block of HTML. After the first render only, it
 * loads two JavaScript modules through JS interop and calls four global initialization functions
 * that attach behavior to that HTML. Data flows one way: BuildRenderTree puts elements marked with
 * data attributes and ids into the DOM, and OnAfterRenderAsync runs afterwards, when those
 * elements exist, so the scripts can find them. No state affects rendering; the only fields are
 * the injected JS runtime and a module reference set during the first after-render pass. A nested
 * attribute class sets the render mode to interactive server, which is what makes the after-render
 * hook and the JS calls run over a live connection.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using ThreadingTask = System.Threading.Tasks.Task;

namespace PelveTix.Base.Server.Components.Pages.Templates.Layouts.Topbar;
/// <summary>
/// Maps the fixed path /blazor/templates/topbar-tools to this component, so the router renders it
/// as a page when that URL is requested. The template has no route parameters, so nothing is taken
/// from the URL and every request gets the same markup.
/// </summary>
[Route("/blazor/templates/topbar-tools")]
[Tools.InteractiveServerRenderModeAttribute]
public class Tools : ComponentBase
{
    /// <summary>
    /// The dependency injection container sets this property when it creates the component, before
    /// any lifecycle method runs, so it is available in OnAfterRenderAsync. It has no initializer
    /// and nothing in this class assigns it, so it is only populated when the framework creates the
    /// component.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Receives the module reference from each dynamic import in OnAfterRenderAsync. The second
    /// import's result replaces the first, so after the first render the field refers to the
    /// dashboard script module. The initialization calls below do not go through this reference:
    /// they are made on JsRuntime, which resolves names on the browser's global scope.
    /// </summary>
    private IJSObjectReference _module;

    /// <summary>
    /// Emits the entire page as a single markup frame with sequence number 0. Markup content is
    /// inserted into the DOM as raw HTML without escaping, so the string must stay well-formed: an
    /// unclosed or extra tag would shift the structure the scripts later query. The string is a
    /// constant and no field feeds into it, so every render produces the same frame and the diff
    /// has nothing to update after the first. Anything the scripts add or change inside this markup
    /// lies outside Blazor's render tree and is not tracked by it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Several elements here are hooks for the scripts loaded after render rather than finished
        // content. The date input carries data-provider and data-range-date attributes. The four
        // summary cards hold empty donut-chart divs and counter spans that show 0, with the final
        // value in data-target. The orders chart and the map are empty divs with ids orders-chart
        // and map_1 and only a fixed height. The two list cards use data-table,
        // data-table-rows-per-page and data-table-pagination; each of their tables has five rows
        // and a rows-per-page value of 5. Keep these attributes and ids intact when editing the
        // text.
        builder.AddMarkupContent(0,
            "<div class=\"container-fluid\"><div class=\"page-title-head py-2 d-flex align-items-sm-center flex-sm-row flex-column\"><div class=\"flex-grow-1\"><h4 class=\"fs-sm text-uppercase fw-bold mb-1\">Hey Alex,</h4>\r\n" +
            "                        <p class=\"text-muted mb-0 fs-xs\">You have 42 messages and 6 notifications.</p></div>\r\n" +
            "                    <div class=\"d-flex\"><div class=\"input-group\"><input type=\"text\" class=\"form-control\" data-provider=\"flatpickr\" data-range-date=\"true\" data-date-format=\"d M, Y\" data-default-date=\"01 Jan 2025 to 31 Jan 2025\" style=\"min-width: 200px;\">\r\n" +
            "                            <div class=\"input-group-text text-bg-primary border-primary btn-icon\"><i class=\"ti ti-calendar fs-lg\"></i></div></div>\r\n" +
            "                        <a href=\"javascript: void(0);\" class=\"btn btn-icon btn-primary flex-shrink-0 ms-2\"><i class=\"ti ti-circle-dashed-plus fs-lg\"></i></a>\r\n" +
            "                        <a href=\"javascript: void(0);\" class=\"btn btn-icon btn-primary flex-shrink-0 ms-1\"><i class=\"ti ti-activity-heartbeat fs-lg\"></i></a></div></div>\r\n" +
            "                \r\n" +
            "                <div class=\"row row-cols-xxl-4 row-cols-md-2 row-cols-1\"><div class=\"col\"><div class=\"card\"><div class=\"card-header d-flex border-dashed justify-content-between align-items-center\"><h5 class=\"card-title\">Total Sales</h5>\r\n" +
            "                                <span class=\"badge badge-soft-success\"> Monthly</span></div>\r\n" +
            "                            <div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center\"><div class=\"donut-chart\" data-chart=\"donut\" style=\"min-height: 60px; width: 60px;\"></div>\r\n" +
            "                                    <div class=\"text-end\"><h3 class=\"mb-2 fw-normal\">$<span data-target=\"250\">0</span>K</h3>\r\n" +
            "                                        <p class=\"mb-0 text-muted\"><span>Monthly Total Sales</span></p></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><div class=\"card\"><div class=\"card-header d-flex border-dashed justify-content-between align-items-center\"><h5 class=\"card-title\">Total Orders</h5>\r\n" +
            "                                <span class=\"badge badge-soft-primary\"> Monthly</span></div>\r\n" +
            "                            <div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center\"><div class=\"donut-chart\" data-chart=\"donut\" style=\"min-height: 60px; width: 60px;\"></div>\r\n" +
            "                                    <div class=\"text-end\"><h3 class=\"mb-2 fw-normal\"><span data-target=\"180\">0</span></h3>\r\n" +
            "                                        <p class=\"mb-0 text-muted\"><span>Monthly Total Orders</span></p></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><div class=\"card\"><div class=\"card-header d-flex border-dashed justify-content-between align-items-center\"><h5 class=\"card-title\">New Customers</h5>\r\n" +
            "                                <span class=\"badge badge-soft-info\"> Monthly</span></div>\r\n" +
            "                            <div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center\"><div class=\"donut-chart\" data-chart=\"donut\" style=\"min-height: 60px; width: 60px;\"></div>\r\n" +
            "                                    <div class=\"text-end\"><h3 class=\"mb-2 fw-normal\"><span data-target=\"50,895\">0</span></h3>\r\n" +
            "                                        <p class=\"mb-0 text-muted\"><span>Monthly New Customers</span></p></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><div class=\"card\"><div class=\"card-header d-flex border-dashed justify-content-between align-items-center\"><h5 class=\"card-title\">Revenue</h5>\r\n" +
            "                                <span class=\"badge badge-soft-warning\"> Monthly</span></div>\r\n" +
            "                            <div class=\"card-body\"><div class=\"d-flex justify-content-between align-items-center\"><div class=\"donut-chart\" data-chart=\"donut\" style=\"min-height: 60px; width: 60px;\"></div>\r\n" +
            "                                    <div class=\"text-end\"><h3 class=\"mb-2 fw-normal\">$<span data-target=\"50.33\">0</span>K</h3>\r\n" +
            "                                        <p class=\"mb-0 text-muted\"><span>Monthly Revenue</span></p></div></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                <div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-header card-tabs d-flex align-items-center\"><div class=\"flex-grow-1\"><h4 class=\"card-title\">Orders Statics</h4></div>\r\n" +
            "                                <ul class=\"nav nav-tabs nav-justified card-header-tabs nav-bordered\"><li class=\"nav-item\"><a href=\"#today-ct\" data-bs-toggle=\"tab\" aria-expanded=\"false\" class=\"nav-link\"><i class=\"ti ti-home d-md-none d-block\"></i>\r\n" +
            "                                            <span class=\"d-none d-md-block\">Today</span></a></li>\r\n" +
            "                                    <li class=\"nav-item\"><a href=\"#monthly-ct\" data-bs-toggle=\"tab\" aria-expanded=\"true\" class=\"nav-link active\"><i class=\"ti ti-user-circle d-md-none d-block\"></i>\r\n" +
            "                                            <span class=\"d-none d-md-block\">Monthly</span></a></li>\r\n" +
            "                                    <li class=\"nav-item\"><a href=\"#annual-ct\" data-bs-toggle=\"tab\" aria-expanded=\"false\" class=\"nav-link\"><i class=\"ti ti-settings d-md-none d-block\"></i>\r\n" +
            "                                            <span class=\"d-none d-md-block\">Annual</span></a></li></ul></div>\r\n" +
            "                            <div class=\"card-body p-0\"><div class=\"row g-0\"><div class=\"col-xxl-8 border-end border-dashed\"><div id=\"orders-chart\" style=\"min-height: 405px;\"></div></div>\r\n" +
            "                                    <div class=\"col-xxl-4\"><div class=\"p-3 bg-light-subtle border-bottom border-dashed\"><div class=\"row\"><div class=\"col\"><h4 class=\"fs-sm mb-1\">Would you like the full report?</h4>\r\n" +
            "                                                    <small class=\"text-muted fs-xs mb-0\">\r\n" +
            "                                                        All 120 orders have been successfully delivered\r\n" +
            "                                                    </small></div>\r\n" +
            "                                                <div class=\"col-auto align-self-center\"><button type=\"button\" class=\"btn btn-sm btn-default rounded-circle btn-icon\" data-bs-toggle=\"tooltip\" data-bs-placement=\"top\" data-bs-title=\"Download\"><i class=\"ti ti-download fs-xl\"></i></button></div></div></div>\r\n" +
            "                                        <div class=\"row row-cols-xxl-2 row-cols-md-2 row-cols-1 g-1 p-1\"><div class=\"col\"><div class=\"card rounded-0 border border-dashed mb-0\"><div class=\"card-body\"><div class=\"mb-3 d-flex justify-content-between align-items-center\"><h5 class=\"fs-xl mb-0\">$24,500</h5>\r\n" +
            "                                                            <span>18.45% <i class=\"ti ti-arrow-up text-success\"></i></span></div>\r\n" +
            "                                                        <p class=\"text-muted mb-2\"><span>Total sales in period</span></p>\r\n" +
            "                                                        <div class=\"progress progress-sm mb-0\"><div class=\"progress-bar bg-secondary\" role=\"progressbar\" style=\"width: 18.45%\" aria-valuenow=\"18.45\" aria-valuemin=\"0\" aria-valuemax=\"100\"></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                                            \r\n" +
            "                                            <div class=\"col\"><div class=\"card rounded-0 border border-dashed mb-0\"><div class=\"card-body\"><div class=\"mb-3 d-flex justify-content-between align-items-center\"><h5 class=\"fs-xl mb-0\">1,240</h5>\r\n" +
            "                                                            <span>10.35% <i class=\"ti ti-arrow-down text-danger\"></i></span></div>\r\n" +
            "                                                        <p class=\"text-muted mb-2\"><span>Number of customers</span></p>\r\n" +
            "                                                        <div class=\"progress progress-sm mb-0\"><div class=\"progress-bar bg-secondary\" role=\"progressbar\" style=\"width: 10.35%\" aria-valuenow=\"10.35\" aria-valuemin=\"0\" aria-valuemax=\"100\"></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                                            \r\n" +
            "                                            <div class=\"col\"><div class=\"card rounded-0 border border-dashed mb-0\"><div class=\"card-body\"><div class=\"mb-3 d-flex justify-content-between align-items-center\"><h5 class=\"fs-xl mb-0\">3,750</h5>\r\n" +
            "                                                            <span>22.61% <i class=\"ti ti-bolt text-primary\"></i></span></div>\r\n" +
            "                                                        <p class=\"text-muted mb-2 text-truncate\"><span>Products sold in the period</span></p>\r\n" +
            "                                                        <div class=\"progress progress-sm mb-0\"><div class=\"progress-bar bg-secondary\" role=\"progressbar\" style=\"width: 22.61%\" aria-valuenow=\"22.61\" aria-valuemin=\"0\" aria-valuemax=\"100\"></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                                            \r\n" +
            "                                            <div class=\"col\"><div class=\"card rounded-0 border border-dashed mb-0\"><div class=\"card-body\"><div class=\"mb-3 d-flex justify-content-between align-items-center\"><h5 class=\"fs-xl mb-0\">$65.49 <small class=\"fs-6\">USD</small></h5>\r\n" +
            "                                                            <span>5.92% <i class=\"ti ti-arrow-up text-success\"></i></span></div>\r\n" +
            "                                                        <p class=\"text-muted mb-2\"><span>Average order value</span></p>\r\n" +
            "                                                        <div class=\"progress progress-sm mb-0\"><div class=\"progress-bar bg-secondary\" role=\"progressbar\" style=\"width: 5.92%\" aria-valuenow=\"5.92\" aria-valuemin=\"0\" aria-valuemax=\"100\"></div></div></div></div></div></div>\r\n" +
            "\r\n" +
            "                                        <div class=\"text-center my-3\"><a href=\"chat\" class=\"link-reset text-decoration-underline fw-semibold link-offset-3\">\r\n" +
            "                                                View all Reports <i class=\"ti ti-send-2\"></i></a></div></div></div></div></div></div></div> \r\n" +
            "\r\n" +
            "                <div class=\"row\"><div class=\"col-xxl-6\"><div data-table data-table-rows-per-page=\"5\" class=\"card\"><div class=\"card-header justify-content-between align-items-center border-dashed\"><h4 class=\"card-title mb-0\">Product Inventory</h4>\r\n" +
            "                                <div class=\"d-flex gap-2\"><a href=\"ecommerce-add-product\" class=\"btn btn-sm btn-soft-secondary\"><i class=\"ti ti-plus me-1\"></i> Add Product\r\n" +
            "                                    </a>\r\n" +
            "                                    <a href=\"javascript:void(0);\" class=\"btn btn-sm btn-primary\"><i class=\"ti ti-file-export me-1\"></i> Export CSV\r\n" +
            "                                    </a></div></div>\r\n" +
            "\r\n" +
            "                            <div class=\"card-body p-0\"><div class=\"table-responsive\"><table class=\"table table-centered table-custom table-sm table-nowrap table-hover mb-0\"><tbody><tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/products/1.png\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-product-details\" class=\"text-body\">Smart Watch</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Wearables</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Stock</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">120 units</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Price</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$89.99</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Ratings</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><span class=\"text-warning\"><span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star\"></span></span>\r\n" +
            "                                                        <span class=\"ms-1\"><a href=\"ecommerce-reviews\" class=\"link-reset fw-semibold\">(45)</a></span></h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-success\"></i> Active</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">Edit Product</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Remove</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/products/2.png\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-product-details\" class=\"text-body\">Bluetooth Speaker</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Audio</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Stock</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">75 units</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Price</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$39.50</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Ratings</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><span class=\"text-warning\"><span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star\"></span></span>\r\n" +
            "                                                        <span class=\"ms-1\"><a href=\"ecommerce-reviews\" class=\"link-reset fw-semibold\">(20)</a></span></h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-warning\"></i> Low Stock</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">Edit Product</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Remove</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/products/4.png\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-product-details\" class=\"text-body\">Gaming Mouse</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Accessories</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Stock</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">0 units</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Price</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$24.99</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Ratings</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><span class=\"text-warning\"><span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span></span>\r\n" +
            "                                                        <span class=\"ms-1\"><a href=\"ecommerce-reviews\" class=\"link-reset fw-semibold\">(14)</a></span></h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-danger\"></i> Out of Stock</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">Edit Product</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Remove</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/products/5.png\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-product-details\" class=\"text-body\">4K Action Camera</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Cameras</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Stock</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">60 units</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Price</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$149.00</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Ratings</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><span class=\"text-warning\"><span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star\"></span></span>\r\n" +
            "                                                        <span class=\"ms-1\"><a href=\"ecommerce-reviews\" class=\"link-reset fw-semibold\">(31)</a></span></h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-success\"></i> Active</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">Edit Product</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Remove</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/products/6.png\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-product-details\" class=\"text-body\">Fitness Tracker Band</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Wearables</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Stock</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">220 units</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Price</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$34.95</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Ratings</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><span class=\"text-warning\"><span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-filled\"></span>\r\n" +
            "                                                            <span class=\"ti ti-star-half-filled\"></span></span>\r\n" +
            "                                                        <span class=\"ms-1\"><a href=\"ecommerce-reviews\" class=\"link-reset fw-semibold\">(18)</a></span></h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-success\"></i> Active</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">Edit Product</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Remove</a></div></div></td></tr></tbody></table></div></div> \r\n" +
            "\r\n" +
            "                            <div class=\"card-footer border-0\"><div class=\"align-items-center justify-content-between row text-center text-sm-start\"><div class=\"col-sm\"><div data-table-pagination-info=\"products\"></div></div>\r\n" +
            "                                    <div class=\"col-sm-auto mt-3 mt-sm-0\"><div data-table-pagination></div></div></div></div></div></div> \r\n" +
            "\r\n" +
            "                    <div class=\"col-xxl-6\"><div data-table data-table-rows-per-page=\"5\" class=\"card\"><div class=\"card-header justify-content-between align-items-center border-dashed\"><h4 class=\"card-title mb-0\">Recent Orders</h4>\r\n" +
            "                                <div class=\"d-flex gap-2\"><a href=\"javascript:void(0);\" class=\"btn btn-sm btn-soft-secondary\"><i class=\"ti ti-plus me-1\"></i> Add Order\r\n" +
            "                                    </a>\r\n" +
            "                                    <a href=\"javascript:void(0);\" class=\"btn btn-sm btn-primary\"><i class=\"ti ti-file-export me-1\"></i> Export CSV\r\n" +
            "                                    </a></div></div>\r\n" +
            "                            <div class=\"card-body p-0\"><div class=\"table-responsive\"><table class=\"table table-centered table-custom table-sm table-nowrap table-hover mb-0\"><tbody><tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-order-details\" class=\"text-body\">#ORD-1001</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">John Doe</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Product</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">Smart Watch</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Date</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">2025-04-29</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Amount</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$89.99</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-success\"></i> Delivered\r\n" +
            "                                                    </h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">View Details</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Cancel Order</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            \r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/users/user-2.jpg\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-order-details\" class=\"text-body\">#ORD-1002</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Emma Watson</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Product</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">Bluetooth Speaker</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Date</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">2025-04-28</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Amount</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$39.50</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-warning\"></i> Pending</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">View Details</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Cancel Order</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/users/user-4.jpg\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-order-details\" class=\"text-body\">#ORD-1003</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Liam Johnson</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Product</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">Smart Watch</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Date</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">2025-04-27</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Amount</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$89.99</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-success\"></i> Completed</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">View Details</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Cancel Order</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/users/user-6.jpg\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-order-details\" class=\"text-body\">#ORD-1004</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Olivia Brown</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Product</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">Gaming Mouse</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Date</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">2025-04-26</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Amount</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$24.99</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-danger\"></i> Cancelled</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">View Details</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Cancel Order</a></div></div></td></tr>\r\n" +
            "\r\n" +
            "                                            <tr><td><div class=\"d-flex align-items-center\"><img src=\"/base/inspinia-blazor/images/users/user-5.jpg\" alt class=\"avatar-sm rounded-circle me-2\">\r\n" +
            "                                                        <div><h5 class=\"fs-base my-1\"><a href=\"ecommerce-order-details\" class=\"text-body\">#ORD-1005</a></h5>\r\n" +
            "                                                            <span class=\"text-muted fs-xs\">Noah Smith</span></div></div></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Product</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">Fitness Tracker Band</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Date</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">2025-04-25</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Amount</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\">$34.95</h5></td>\r\n" +
            "                                                <td><span class=\"text-muted fs-xs\">Status</span>\r\n" +
            "                                                    <h5 class=\"fs-base mt-1 fw-normal\"><i class=\"ti ti-circle-filled fs-xs text-success\"></i> Completed</h5></td>\r\n" +
            "                                                <td style=\"width: 30px;\"><div class=\"dropdown\"><a href=\"#\" class=\"dropdown-toggle text-muted drop-arrow-none card-drop p-0\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-lg\"></i></a>\r\n" +
            "                                                        <div class=\"dropdown-menu dropdown-menu-end\"><a href=\"#\" class=\"dropdown-item\">View Details</a>\r\n" +
            "                                                            <a href=\"#\" class=\"dropdown-item\">Cancel Order</a></div></div></td></tr></tbody></table></div></div> \r\n" +
            "\r\n" +
            "                            <div class=\"card-footer border-0\"><div class=\"align-items-center justify-content-between row text-center text-sm-start\"><div class=\"col-sm\"><div data-table-pagination-info=\"orders\"></div></div>\r\n" +
            "                                    <div class=\"col-sm-auto mt-3 mt-sm-0\"><div data-table-pagination></div></div></div></div></div></div></div> \r\n" +
            "\r\n" +
            "                <div class=\"row\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-header justify-content-between align-items-center\"><h5 class=\"card-title\">Transactions Worldwide</h5>\r\n" +
            "                                <div class=\"card-action\"><a href=\"#!\" class=\"card-action-item\" data-action=\"card-toggle\"><i class=\"ti ti-chevron-up\"></i></a>\r\n" +
            "                                    <a href=\"#!\" class=\"card-action-item\" data-action=\"card-refresh\"><i class=\"ti ti-refresh\"></i></a>\r\n" +
            "                                    <a href=\"#!\" class=\"card-action-item\" data-action=\"card-close\"><i class=\"ti ti-x\"></i></a></div></div>\r\n" +
            "                            <div class=\"card-body pt-2\"><div class=\"row align-items-center\"><div class=\"col-xl-6\"><div class=\"table-responsive\"><table class=\"table table-custom table-nowrap table-hover table-centered mb-0\"><thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\"><th class=\"text-muted\">Tran. No.</th>\r\n" +
            "                                                        <th class=\"text-muted\">Order</th>\r\n" +
            "                                                        <th class=\"text-muted\">Date</th>\r\n" +
            "                                                        <th class=\"text-muted\">Amount</th>\r\n" +
            "                                                        <th class=\"text-muted\">Status</th>\r\n" +
            "                                                        <th class=\"text-muted\">Payment Method</th></tr></thead>\r\n" +
            "                                                <tbody><tr><td><a href=\"#!\" class=\"link-reset fw-semibold\">#TR-3468</a></td>\r\n" +
            "                                                        <td>#ORD-1003 - Smart Watch</td>\r\n" +
            "                                                        <td>27 Apr 2025 <small class=\"text-muted\">02:15 PM</small></td>\r\n" +
            "                                                        <td class=\"fw-semibold\">$89.99</td>\r\n" +
            "                                                        <td><span class=\"badge badge-soft-success fs-xxs\"><i class=\"ti ti-point-filled\"></i> Paid</span></td>\r\n" +
            "                                                        <td><img src=\"/base/inspinia-blazor/images/cards/mastercard.svg\" alt class=\"me-2\" height=\"28\"> xxxx 1123\r\n" +
            "                                                        </td></tr>\r\n" +
            "                                                    <tr><td><a href=\"#!\" class=\"link-reset fw-semibold\">#TR-3469</a></td>\r\n" +
            "                                                        <td>#ORD-1004 - Gaming Mouse</td>\r\n" +
            "                                                        <td>26 Apr 2025 <small class=\"text-muted\">09:42 AM</small></td>\r\n" +
            "                                                        <td class=\"fw-semibold\">$24.99</td>\r\n" +
            "                                                        <td><span class=\"badge badge-soft-danger fs-xxs\"><i class=\"ti ti-point-filled\"></i> Failed</span></td>\r\n" +
            "                                                        <td><img src=\"/base/inspinia-blazor/images/cards/visa.svg\" alt class=\"me-2\" height=\"28\"> xxxx 3490\r\n" +
            "                                                        </td></tr>\r\n" +
            "                                                    <tr><td><a href=\"#!\" class=\"link-reset fw-semibold\">#TR-3470</a></td>\r\n" +
            "                                                        <td>#ORD-1005 - Fitness Tracker Band</td>\r\n" +
            "                                                        <td>25 Apr 2025 <small class=\"text-muted\">11:10 AM</small></td>\r\n" +
            "                                                        <td class=\"fw-semibold\">$34.95</td>\r\n" +
            "                                                        <td><span class=\"badge badge-soft-success fs-xxs\"><i class=\"ti ti-point-filled\"></i> Paid</span></td>\r\n" +
            "                                                        <td><img src=\"/base/inspinia-blazor/images/cards/american-express.svg\" alt class=\"me-2\" height=\"28\"> xxxx 8765\r\n" +
            "                                                        </td></tr>\r\n" +
            "                                                    <tr><td><a href=\"#!\" class=\"link-reset fw-semibold\">#TR-3471</a></td>\r\n" +
            "                                                        <td>#ORD-1006 - Wireless Keyboard</td>\r\n" +
            "                                                        <td>24 Apr 2025 <small class=\"text-muted\">08:58 PM</small></td>\r\n" +
            "                                                        <td class=\"fw-semibold\">$59.00</td>\r\n" +
            "                                                        <td><span class=\"badge badge-soft-warning fs-xxs\"><i class=\"ti ti-point-filled\"></i> Pending</span></td>\r\n" +
            "                                                        <td><img src=\"/base/inspinia-blazor/images/cards/mastercard.svg\" alt class=\"me-2\" height=\"28\"> xxxx 5566\r\n" +
            "                                                        </td></tr>\r\n" +
            "                                                    <tr><td><a href=\"#!\" class=\"link-reset fw-semibold\">#TR-3472</a></td>\r\n" +
            "                                                        <td>#ORD-1007 - Portable Charger</td>\r\n" +
            "                                                        <td>23 Apr 2025 <small class=\"text-muted\">05:37 PM</small></td>\r\n" +
            "                                                        <td class=\"fw-semibold\">$45.80</td>\r\n" +
            "                                                        <td><span class=\"badge badge-soft-success fs-xxs\"><i class=\"ti ti-point-filled\"></i> Paid</span></td>\r\n" +
            "                                                        <td><img src=\"/base/inspinia-blazor/images/cards/visa.svg\" alt class=\"me-2\" height=\"28\"> xxxx 9012\r\n" +
            "                                                        </td></tr></tbody></table></div> \r\n" +
            "\r\n" +
            "                                        <div class=\"text-center mt-3\"><a href=\"#!\" class=\"link-reset text-decoration-underline fw-semibold link-offset-3\">\r\n" +
            "                                                View All Transactions <i class=\"ti ti-send-2\"></i></a></div></div> \r\n" +
            "                                    <div class=\"col-xl-6\"><div id=\"map_1\" class=\"w-100 mt-4 mt-xl-0\" style=\"height: 297px\"></div></div></div></div></div></div></div></div>");
    }

    /// <summary>
    /// Runs after each render, once the markup is in the DOM. All work sits behind firstRender, so
    /// the modules are imported and the initializers run once per component instance rather than on
    /// every re-render. It is not called during prerendering, so the interop calls never run before
    /// a browser connection exists. Each call is awaited in turn, so each completes before the next
    /// starts; if one throws, the exception leaves the method and the later calls do not run.
    /// </summary>
    protected override async ThreadingTask OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only on the first after-render pass of this instance. A new
        // instance, as after navigating away and back, runs the whole block again against freshly
        // rendered markup.
        if (firstRender)
        {
            // Blazor's JS interop treats "import" as a dynamic ES module import of the given URL.
            // It returns a reference to the module once the module has loaded and its top-level
            // code has run. The path is absolute from the site root, so it does not depend on this
            // page's route.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            // Called on JsRuntime, not on the module reference, so the name is looked up on the
            // global window object rather than among the module's exports. It succeeds only if
            // loadCustomTable is reachable globally when this line runs. Placing it after the
            // awaited import guarantees that anything the module's top-level code defines already
            // exists.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");

            // Same pattern as the first import, this time for the dashboard script. Assigning the
            // result to _module replaces the reference from the custom-table import.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/dashboard-2.js");
            // Also resolved on the global scope, after the dashboard module has loaded. Because
            // the calls are awaited in sequence, loadCustomTable has already completed before this
            // starts.
            await JsRuntime.InvokeVoidAsync("loadDashboard2");

            // loadConfig and loadApps are not imported by this method. Like the other calls they
            // are resolved on the global scope, so they must already be defined there when the
            // first render completes. They run only after both module initializers have returned.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Last step of the one-time sequence; it runs only if every earlier import and call
            // succeeded.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Supplies the render mode for the class-level attribute. RenderModeAttribute is abstract and
    /// exposes the mode through its Mode property, so deriving from it lets the component declare
    /// its mode in code. Being nested, private and sealed, it is usable only by the enclosing
    /// component.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the framework's InteractiveServer mode, so after the initial response the
        /// component runs on the server and updates the page over a persistent connection. That
        /// interactive mode is what causes OnAfterRenderAsync to be called and lets the JS interop
        /// calls reach the browser.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
