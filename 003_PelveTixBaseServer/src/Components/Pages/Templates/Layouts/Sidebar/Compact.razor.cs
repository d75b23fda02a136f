/*
 * Serves a routable, server-interactive demo dashboard page that shows off the compact sidebar
 * layout. The page's HTML sits in five constant strings that BuildRenderTree emits in a fixed
 * order inside one container, after a breadcrumb component. After the first interactive render has
 * reached the browser, OnAfterRenderAsync imports two script modules one after the other. It then
 * calls global JavaScript functions that set up the tables and dashboard widgets, switch the html
 * element to the compact sidebar size, and run the config and app loaders. The only shared state
 * is the injected JS runtime and the module reference field, and both are used only in that
 * first-render step.
 */
using System.Linq.Expressions;
using PelveTix.Base.Server.Models;
using PelveTix.Base.Server.Components.Layout.Partials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.DependencyInjection;
using System.ComponentModel.DataAnnotations;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components;

namespace PelveTix.Base.Server.Components.Pages.Templates.Layouts.Sidebar
{
    /// <summary>
    /// Makes this component a routable page at exactly this path. The router matches navigation
    /// against this string, so any link or menu entry that targets the page must use the same path.
    /// </summary>
    [Route("/blazor/templates/sidebar-compact")]
    [InteractiveServerRenderMode]
    public class Compact : ComponentBase
    {
        /// <summary>
        /// The renderer fills this from dependency injection after the component is built and
        /// before any lifecycle method runs. It would not be set yet inside a constructor. It is
        /// only used in OnAfterRenderAsync, where the browser connection exists and interop calls
        /// can reach it.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Holds the reference returned by the latest dynamic import. It is assigned twice during
        /// the first render, so afterwards it points at the second module. The functions called
        /// later go through JsRuntime by name, not through members of this reference.
        /// </summary>
        private IJSObjectReference? _module;

        /// <summary>
        /// One full-width row with an info alert that names the html attribute and value that turn
        /// on the compact sidebar. OnAfterRenderAsync sets that same attribute and value from code,
        /// so the note and the behaviour should be changed together. The html tag is written with
        /// &amp;lt; and &amp;gt; entities because this string goes into the page as raw HTML: a
        /// literal tag would be parsed as markup instead of shown as text.
        /// </summary>
        private const string InfoAlertMarkup = """
        <div class="row"><div class="col-12"><div class="alert alert-info alert-bordered border-start border-info d-flex align-items-start gap-2"><i class="ti ti-info-circle fs-xxl"></i>
                                    <div>
                                        To enable the medium-sized (compact) sidebar, add  
                                        <code>data-sidenav-size="compact"</code> to the  
                                        <code>&lt;html&gt;</code> tag.
                                    </div></div></div></div>
        """;

        /// <summary>
        /// Four stat cards in a responsive row: the row-cols classes give four per row at xxl
        /// width, two at md and one below that. Each card has an empty 60px donut-chart placeholder
        /// marked data-chart="donut". Each also has a figure whose visible text is 0 while the real
        /// value sits in a data-target attribute. So as written, Total Sales reads "$0K" even
        /// though data-target holds 250. The targets include "50,895" and "50.33", so anything that
        /// reads them gets text with a thousands comma or a decimal point, not a plain integer.
        /// </summary>
        private const string StatsCardsMarkup = """
        <div class="row row-cols-xxl-4 row-cols-md-2 row-cols-1"><div class="col"><div class="card"><div class="card-header d-flex border-dashed justify-content-between align-items-center"><h5 class="card-title">Total Sales</h5>
                                        <span class="badge badge-soft-success"> Monthly</span></div>
                                    <div class="card-body"><div class="d-flex justify-content-between align-items-center"><div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                            <div class="text-end"><h3 class="mb-2 fw-normal">$<span data-target="250">0</span>K</h3>
                                                <p class="mb-0 text-muted"><span>Monthly Total Sales</span></p></div></div></div></div></div>


                            <div class="col"><div class="card"><div class="card-header d-flex border-dashed justify-content-between align-items-center"><h5 class="card-title">Total Orders</h5>
                                        <span class="badge badge-soft-primary"> Monthly</span></div>
                                    <div class="card-body"><div class="d-flex justify-content-between align-items-center"><div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                            <div class="text-end"><h3 class="mb-2 fw-normal"><span data-target="180">0</span></h3>
                                                <p class="mb-0 text-muted"><span>Monthly Total Orders</span></p></div></div></div></div></div>


                            <div class="col"><div class="card"><div class="card-header d-flex border-dashed justify-content-between align-items-center"><h5 class="card-title">New Customers</h5>
                                        <span class="badge badge-soft-info"> Monthly</span></div>
                                    <div class="card-body"><div class="d-flex justify-content-between align-items-center"><div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                            <div class="text-end"><h3 class="mb-2 fw-normal"><span data-target="50,895">0</span></h3>
                                                <p class="mb-0 text-muted"><span>Monthly New Customers</span></p></div></div></div></div></div>


                            <div class="col"><div class="card"><div class="card-header d-flex border-dashed justify-content-between align-items-center"><h5 class="card-title">Revenue</h5>
                                        <span class="badge badge-soft-warning"> Monthly</span></div>
                                    <div class="card-body"><div class="d-flex justify-content-between align-items-center"><div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                            <div class="text-end"><h3 class="mb-2 fw-normal">$<span data-target="50.33">0</span>K</h3>
                                                <p class="mb-0 text-muted"><span>Monthly Revenue</span></p></div></div></div></div></div></div>
        """;

        /// <summary>
        /// A tabbed orders card. The three header links use data-bs-toggle="tab", and only Monthly
        /// starts with the active class and aria-expanded="true". Below md width the text labels
        /// are hidden and only the icons show, via the d-md-none and d-none d-md-block pairs. The
        /// left column is an empty div with id orders-chart and a 405px minimum height that
        /// reserves room for a chart; that id is the only handle to it. The right column has four
        /// summary tiles. Each tile's progress bar width matches its aria-valuenow on a 0 to 100
        /// scale: for example, width 18.45% goes with aria-valuenow 18.45. Changing a figure means
        /// editing the label, the width and aria-valuenow together.
        /// </summary>
        private const string OrdersChartMarkup = """
        <div class="row"><div class="col-12"><div class="card"><div class="card-header card-tabs d-flex align-items-center"><div class="flex-grow-1"><h4 class="card-title">Orders Statics</h4></div>
                                        <ul class="nav nav-tabs nav-justified card-header-tabs nav-bordered"><li class="nav-item"><a href="#today-ct" data-bs-toggle="tab" aria-expanded="false" class="nav-link"><i class="ti ti-home d-md-none d-block"></i>
                                                    <span class="d-none d-md-block">Today</span></a></li>
                                            <li class="nav-item"><a href="#monthly-ct" data-bs-toggle="tab" aria-expanded="true" class="nav-link active"><i class="ti ti-user-circle d-md-none d-block"></i>
                                                    <span class="d-none d-md-block">Monthly</span></a></li>
                                            <li class="nav-item"><a href="#annual-ct" data-bs-toggle="tab" aria-expanded="false" class="nav-link"><i class="ti ti-settings d-md-none d-block"></i>
                                                    <span class="d-none d-md-block">Annual</span></a></li></ul></div>
                                    <div class="card-body p-0"><div class="row g-0"><div class="col-xxl-8 border-end border-dashed"><div id="orders-chart" style="min-height: 405px;"></div></div>
                                            <div class="col-xxl-4"><div class="p-3 bg-light-subtle border-bottom border-dashed"><div class="row"><div class="col"><h4 class="fs-sm mb-1">Would you like the full report?</h4>
                                                            <small class="text-muted fs-xs mb-0">
                                                                All 120 orders have been successfully delivered
                                                            </small></div>
                                                        <div class="col-auto align-self-center"><button type="button" class="btn btn-sm btn-default rounded-circle btn-icon" data-bs-toggle="tooltip" data-bs-placement="top" data-bs-title="Download"><i class="ti ti-download fs-xl"></i></button></div></div></div>
                                                <div class="row row-cols-xxl-2 row-cols-md-2 row-cols-1 g-1 p-1"><div class="col"><div class="card rounded-0 border border-dashed mb-0"><div class="card-body"><div class="mb-3 d-flex justify-content-between align-items-center"><h5 class="fs-xl mb-0">$24,500</h5>
                                                                    <span>18.45% <i class="ti ti-arrow-up text-success"></i></span></div>
                                                                <p class="text-muted mb-2"><span>Total sales in period</span></p>
                                                                <div class="progress progress-sm mb-0"><div class="progress-bar bg-secondary" role="progressbar" style="width: 18.45%" aria-valuenow="18.45" aria-valuemin="0" aria-valuemax="100"></div></div></div></div></div>


                                                    <div class="col"><div class="card rounded-0 border border-dashed mb-0"><div class="card-body"><div class="mb-3 d-flex justify-content-between align-items-center"><h5 class="fs-xl mb-0">1,240</h5>
                                                                    <span>10.35% <i class="ti ti-arrow-down text-danger"></i></span></div>
                                                                <p class="text-muted mb-2"><span>Number of customers</span></p>
                                                                <div class="progress progress-sm mb-0"><div class="progress-bar bg-secondary" role="progressbar" style="width: 10.35%" aria-valuenow="10.35" aria-valuemin="0" aria-valuemax="100"></div></div></div></div></div>


                                                    <div class="col"><div class="card rounded-0 border border-dashed mb-0"><div class="card-body"><div class="mb-3 d-flex justify-content-between align-items-center"><h5 class="fs-xl mb-0">3,750</h5>
                                                                    <span>22.61% <i class="ti ti-bolt text-primary"></i></span></div>
                                                                <p class="text-muted mb-2 text-truncate"><span>Products sold in the period</span></p>
                                                                <div class="progress progress-sm mb-0"><div class="progress-bar bg-secondary" role="progressbar" style="width: 22.61%" aria-valuenow="22.61" aria-valuemin="0" aria-valuemax="100"></div></div></div></div></div>


                                                    <div class="col"><div class="card rounded-0 border border-dashed mb-0"><div class="card-body"><div class="mb-3 d-flex justify-content-between align-items-center"><h5 class="fs-xl mb-0">$65.49 <small class="fs-6">USD</small></h5>
                                                                    <span>5.92% <i class="ti ti-arrow-up text-success"></i></span></div>
                                                                <p class="text-muted mb-2"><span>Average order value</span></p>
                                                                <div class="progress progress-sm mb-0"><div class="progress-bar bg-secondary" role="progressbar" style="width: 5.92%" aria-valuenow="5.92" aria-valuemin="0" aria-valuemax="100"></div></div></div></div></div></div>

                                                <div class="text-center my-3"><a href="chat" class="link-reset text-decoration-underline fw-semibold link-offset-3">
                                                        View all Reports <i class="ti ti-send-2"></i></a></div></div></div></div></div></div></div>
        """;

        /// <summary>
        /// Two half-width cards at xxl, a product inventory and a recent orders list. Each card is
        /// marked with data-table and data-table-rows-per-page="5", and each footer holds empty
        /// data-table-pagination-info and data-table-pagination divs. The info divs are tagged
        /// "products" and "orders". These attributes are the hooks that table setup code can find,
        /// because the HTML itself contains no pagination content. Each table holds exactly five
        /// rows, so at five per page that is 5 / 5 = 1 page; a sixth row would make a second page
        /// under that setting. The product ratings are five star icons mixing filled, empty and
        /// half-filled spans, so four filled plus one empty reads as four of five. The links have
        /// no leading slash, so they resolve against the document's base URL rather than the site
        /// root.
        /// </summary>
        private const string TablesMarkup = """
        <div class="row"><div class="col-xxl-6"><div data-table data-table-rows-per-page="5" class="card"><div class="card-header justify-content-between align-items-center border-dashed"><h4 class="card-title mb-0">Product Inventory</h4>
                                        <div class="d-flex gap-2"><a href="ecommerce-add-product" class="btn btn-sm btn-soft-secondary"><i class="ti ti-plus me-1"></i> Add Product
                                            </a>
                                            <a href="javascript:void(0);" class="btn btn-sm btn-primary"><i class="ti ti-file-export me-1"></i> Export CSV
                                            </a></div></div>

                                    <div class="card-body p-0"><div class="table-responsive"><table class="table table-centered table-custom table-sm table-nowrap table-hover mb-0"><tbody><tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/products/1.png" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Smart Watch</a></h5>
                                                                    <span class="text-muted fs-xs">Wearables</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Stock</span>
                                                            <h5 class="fs-base mt-1 fw-normal">120 units</h5></td>
                                                        <td><span class="text-muted fs-xs">Price</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$89.99</h5></td>
                                                        <td><span class="text-muted fs-xs">Ratings</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><span class="text-warning"><span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star"></span></span>
                                                                <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(45)</a></span></h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Active</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">Edit Product</a>
                                                                    <a href="#" class="dropdown-item">Remove</a></div></div></td></tr>

                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/products/2.png" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Bluetooth Speaker</a></h5>
                                                                    <span class="text-muted fs-xs">Audio</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Stock</span>
                                                            <h5 class="fs-base mt-1 fw-normal">75 units</h5></td>
                                                        <td><span class="text-muted fs-xs">Price</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$39.50</h5></td>
                                                        <td><span class="text-muted fs-xs">Ratings</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><span class="text-warning"><span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star"></span>
                                                                    <span class="ti ti-star"></span></span>
                                                                <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(20)</a></span></h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-warning"></i> Low Stock</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">Edit Product</a>
                                                                    <a href="#" class="dropdown-item">Remove</a></div></div></td></tr>

                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/products/4.png" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Gaming Mouse</a></h5>
                                                                    <span class="text-muted fs-xs">Accessories</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Stock</span>
                                                            <h5 class="fs-base mt-1 fw-normal">0 units</h5></td>
                                                        <td><span class="text-muted fs-xs">Price</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$24.99</h5></td>
                                                        <td><span class="text-muted fs-xs">Ratings</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><span class="text-warning"><span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span></span>
                                                                <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(14)</a></span></h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-danger"></i> Out of Stock</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">Edit Product</a>
                                                                    <a href="#" class="dropdown-item">Remove</a></div></div></td></tr>

                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/products/5.png" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">4K Action Camera</a></h5>
                                                                    <span class="text-muted fs-xs">Cameras</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Stock</span>
                                                            <h5 class="fs-base mt-1 fw-normal">60 units</h5></td>
                                                        <td><span class="text-muted fs-xs">Price</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$149.00</h5></td>
                                                        <td><span class="text-muted fs-xs">Ratings</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><span class="text-warning"><span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star"></span></span>
                                                                <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(31)</a></span></h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Active</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">Edit Product</a>
                                                                    <a href="#" class="dropdown-item">Remove</a></div></div></td></tr>

                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/products/6.png" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Fitness Tracker Band</a></h5>
                                                                    <span class="text-muted fs-xs">Wearables</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Stock</span>
                                                            <h5 class="fs-base mt-1 fw-normal">220 units</h5></td>
                                                        <td><span class="text-muted fs-xs">Price</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$34.95</h5></td>
                                                        <td><span class="text-muted fs-xs">Ratings</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><span class="text-warning"><span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-filled"></span>
                                                                    <span class="ti ti-star-half-filled"></span></span>
                                                                <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(18)</a></span></h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Active</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">Edit Product</a>
                                                                    <a href="#" class="dropdown-item">Remove</a></div></div></td></tr></tbody></table></div></div> 

                                    <div class="card-footer border-0"><div class="align-items-center justify-content-between row text-center text-sm-start"><div class="col-sm"><div data-table-pagination-info="products"></div></div>
                                            <div class="col-sm-auto mt-3 mt-sm-0"><div data-table-pagination></div></div></div></div></div></div> 

                            <div class="col-xxl-6"><div data-table data-table-rows-per-page="5" class="card"><div class="card-header justify-content-between align-items-center border-dashed"><h4 class="card-title mb-0">Recent Orders</h4>
                                        <div class="d-flex gap-2"><a href="javascript:void(0);" class="btn btn-sm btn-soft-secondary"><i class="ti ti-plus me-1"></i> Add Order
                                            </a>
                                            <a href="javascript:void(0);" class="btn btn-sm btn-primary"><i class="ti ti-file-export me-1"></i> Export CSV
                                            </a></div></div>
                                    <div class="card-body p-0"><div class="table-responsive"><table class="table table-centered table-custom table-sm table-nowrap table-hover mb-0"><tbody><tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/users/user-1.jpg" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1001</a></h5>
                                                                    <span class="text-muted fs-xs">John Doe</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Product</span>
                                                            <h5 class="fs-base mt-1 fw-normal">Smart Watch</h5></td>
                                                        <td><span class="text-muted fs-xs">Date</span>
                                                            <h5 class="fs-base mt-1 fw-normal">2025-04-29</h5></td>
                                                        <td><span class="text-muted fs-xs">Amount</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$89.99</h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Delivered
                                                            </h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">View Details</a>
                                                                    <a href="#" class="dropdown-item">Cancel Order</a></div></div></td></tr>


                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1002</a></h5>
                                                                    <span class="text-muted fs-xs">Emma Watson</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Product</span>
                                                            <h5 class="fs-base mt-1 fw-normal">Bluetooth Speaker</h5></td>
                                                        <td><span class="text-muted fs-xs">Date</span>
                                                            <h5 class="fs-base mt-1 fw-normal">2025-04-28</h5></td>
                                                        <td><span class="text-muted fs-xs">Amount</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$39.50</h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-warning"></i> Pending</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">View Details</a>
                                                                    <a href="#" class="dropdown-item">Cancel Order</a></div></div></td></tr>

                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1003</a></h5>
                                                                    <span class="text-muted fs-xs">Liam Johnson</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Product</span>
                                                            <h5 class="fs-base mt-1 fw-normal">Smart Watch</h5></td>
                                                        <td><span class="text-muted fs-xs">Date</span>
                                                            <h5 class="fs-base mt-1 fw-normal">2025-04-27</h5></td>
                                                        <td><span class="text-muted fs-xs">Amount</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$89.99</h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Completed</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">View Details</a>
                                                                    <a href="#" class="dropdown-item">Cancel Order</a></div></div></td></tr>

                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1004</a></h5>
                                                                    <span class="text-muted fs-xs">Olivia Brown</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Product</span>
                                                            <h5 class="fs-base mt-1 fw-normal">Gaming Mouse</h5></td>
                                                        <td><span class="text-muted fs-xs">Date</span>
                                                            <h5 class="fs-base mt-1 fw-normal">2025-04-26</h5></td>
                                                        <td><span class="text-muted fs-xs">Amount</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$24.99</h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-danger"></i> Cancelled</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">View Details</a>
                                                                    <a href="#" class="dropdown-item">Cancel Order</a></div></div></td></tr>

                                                    <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt class="avatar-sm rounded-circle me-2">
                                                                <div><h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1005</a></h5>
                                                                    <span class="text-muted fs-xs">Noah Smith</span></div></div></td>
                                                        <td><span class="text-muted fs-xs">Product</span>
                                                            <h5 class="fs-base mt-1 fw-normal">Fitness Tracker Band</h5></td>
                                                        <td><span class="text-muted fs-xs">Date</span>
                                                            <h5 class="fs-base mt-1 fw-normal">2025-04-25</h5></td>
                                                        <td><span class="text-muted fs-xs">Amount</span>
                                                            <h5 class="fs-base mt-1 fw-normal">$34.95</h5></td>
                                                        <td><span class="text-muted fs-xs">Status</span>
                                                            <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Completed</h5></td>
                                                        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                                <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">View Details</a>
                                                                    <a href="#" class="dropdown-item">Cancel Order</a></div></div></td></tr></tbody></table></div></div> 

                                    <div class="card-footer border-0"><div class="align-items-center justify-content-between row text-center text-sm-start"><div class="col-sm"><div data-table-pagination-info="orders"></div></div>
                                            <div class="col-sm-auto mt-3 mt-sm-0"><div data-table-pagination></div></div></div></div></div></div></div>
        """;

        /// <summary>
        /// A full-width transactions card. Its header has toggle, refresh and close links marked
        /// with data-action values and href "#!". The left half holds a five-row transaction table
        /// with a light header row, and each status badge uses a success, danger or warning tone.
        /// The right half is an empty div with id map_1 for a map. Its fixed 297px height matters
        /// because an empty div otherwise collapses to zero height, leaving nothing visible for
        /// content drawn into it.
        /// </summary>
        private const string TransactionsMarkup = """
        <div class="row"><div class="col-12"><div class="card"><div class="card-header justify-content-between align-items-center"><h5 class="card-title">Transactions Worldwide</h5>
                                        <div class="card-action"><a href="#!" class="card-action-item" data-action="card-toggle"><i class="ti ti-chevron-up"></i></a>
                                            <a href="#!" class="card-action-item" data-action="card-refresh"><i class="ti ti-refresh"></i></a>
                                            <a href="#!" class="card-action-item" data-action="card-close"><i class="ti ti-x"></i></a></div></div>
                                    <div class="card-body pt-2"><div class="row align-items-center"><div class="col-xl-6"><div class="table-responsive"><table class="table table-custom table-nowrap table-hover table-centered mb-0"><thead class="bg-light align-middle bg-opacity-25 thead-sm"><tr class="text-uppercase fs-xxs"><th class="text-muted">Tran. No.</th>
                                                                <th class="text-muted">Order</th>
                                                                <th class="text-muted">Date</th>
                                                                <th class="text-muted">Amount</th>
                                                                <th class="text-muted">Status</th>
                                                                <th class="text-muted">Payment Method</th></tr></thead>
                                                        <tbody><tr><td><a href="#!" class="link-reset fw-semibold">#TR-3468</a></td>
                                                                <td>#ORD-1003 - Smart Watch</td>
                                                                <td>27 Apr 2025 <small class="text-muted">02:15 PM</small></td>
                                                                <td class="fw-semibold">$89.99</td>
                                                                <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                                <td><img src="/base/inspinia-blazor/images/cards/mastercard.svg" alt class="me-2" height="28"> xxxx 1123
                                                                </td></tr>
                                                            <tr><td><a href="#!" class="link-reset fw-semibold">#TR-3469</a></td>
                                                                <td>#ORD-1004 - Gaming Mouse</td>
                                                                <td>26 Apr 2025 <small class="text-muted">09:42 AM</small></td>
                                                                <td class="fw-semibold">$24.99</td>
                                                                <td><span class="badge badge-soft-danger fs-xxs"><i class="ti ti-point-filled"></i> Failed</span></td>
                                                                <td><img src="/base/inspinia-blazor/images/cards/visa.svg" alt class="me-2" height="28"> xxxx 3490
                                                                </td></tr>
                                                            <tr><td><a href="#!" class="link-reset fw-semibold">#TR-3470</a></td>
                                                                <td>#ORD-1005 - Fitness Tracker Band</td>
                                                                <td>25 Apr 2025 <small class="text-muted">11:10 AM</small></td>
                                                                <td class="fw-semibold">$34.95</td>
                                                                <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                                <td><img src="/base/inspinia-blazor/images/cards/american-express.svg" alt class="me-2" height="28"> xxxx 8765
                                                                </td></tr>
                                                            <tr><td><a href="#!" class="link-reset fw-semibold">#TR-3471</a></td>
                                                                <td>#ORD-1006 - Wireless Keyboard</td>
                                                                <td>24 Apr 2025 <small class="text-muted">08:58 PM</small></td>
                                                                <td class="fw-semibold">$59.00</td>
                                                                <td><span class="badge badge-soft-warning fs-xxs"><i class="ti ti-point-filled"></i> Pending</span></td>
                                                                <td><img src="/base/inspinia-blazor/images/cards/mastercard.svg" alt class="me-2" height="28"> xxxx 5566
                                                                </td></tr>
                                                            <tr><td><a href="#!" class="link-reset fw-semibold">#TR-3472</a></td>
                                                                <td>#ORD-1007 - Portable Charger</td>
                                                                <td>23 Apr 2025 <small class="text-muted">05:37 PM</small></td>
                                                                <td class="fw-semibold">$45.80</td>
                                                                <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                                <td><img src="/base/inspinia-blazor/images/cards/visa.svg" alt class="me-2" height="28"> xxxx 9012
                                                                </td></tr></tbody></table></div> 

                                                <div class="text-center mt-3"><a href="#!" class="link-reset text-decoration-underline fw-semibold link-offset-3">
                                                        View All Transactions <i class="ti ti-send-2"></i></a></div></div> 
                                            <div class="col-xl-6"><div id="map_1" class="w-100 mt-4 mt-xl-0" style="height: 297px"></div></div></div></div></div></div></div>
        """;

        /// <summary>
        /// Builds the render tree by hand instead of from a Razor template. The integers are
        /// sequence numbers that Blazor's diff uses to match frames between renders. They must be
        /// literal constants that rise through the source, never computed at runtime. The tree has
        /// no branches or loops, so every render produces the same frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Opens the container div; every frame until the closing call below becomes its child.
            // Each OpenElement needs a matching CloseElement, or the frame structure is left
            // unbalanced.
            builder.OpenElement(0, "div");
            // Attributes must be added right after OpenElement, before any child frame. Moving
            // this after the breadcrumb component would make the builder throw.
            builder.AddAttribute(1, "class", "container-fluid");

            // Renders PageBreadcrumb as a child component in the first slot of the container,
            // above all the static markup.
            builder.OpenComponent<PageBreadcrumb>(2);
            // The parameter is passed by its string name and matched to a parameter on
            // PageBreadcrumb when the component is rendered. A misspelled name therefore fails
            // only at render time, not at compile time.
            builder.AddComponentParameter(3, "Title", "Compact Sidebar");
            builder.CloseComponent();

            // Each AddMarkupContent call adds one markup frame whose string goes into the DOM as
            // raw, unencoded HTML, so it must be well-formed on its own. Blazor treats the block
            // as a single unit and does not diff inside it. Because the strings are constants,
            // later renders leave these blocks alone, along with any changes scripts make to their
            // inner DOM.
            builder.AddMarkupContent(4, InfoAlertMarkup);
            // The stat cards come right after the alert; the call order here is the top-to-bottom
            // order on the page, and the sequence numbers rise with it.
            builder.AddMarkupContent(5, StatsCardsMarkup);
            // Emits the tabbed orders card, including the orders-chart element, which has to be in
            // the DOM before the dashboard loader runs.
            builder.AddMarkupContent(6, OrdersChartMarkup);
            // Emits both data-table cards. They are in the DOM before loadCustomTable is called,
            // because OnAfterRenderAsync runs only after this render has been applied in the
            // browser.
            builder.AddMarkupContent(7, TablesMarkup);
            // Emits the transactions card last, so the map_1 element exists when the dashboard
            // loader runs.
            builder.AddMarkupContent(8, TransactionsMarkup);

            // Closes the container div opened at the top. Every frame in between sits inside that
            // div.
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after each render has been applied to the browser DOM, which is the point where the
        /// elements above exist and JS interop is allowed. It does not run during server
        /// prerendering, so these interop calls happen only once the interactive connection is up.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // firstRender is true only once per component instance. Without this guard, any
            // re-render would import the modules again and rerun every loader over DOM that was
            // already set up.
            if (firstRender)
            {
                // Import the module
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");

                // Invoking by name through JsRuntime looks up a function on the browser's global
                // object, not an export of the imported module. The awaited import above has
                // finished first, so anything the module defines at load time is already in place.
                // The calls are awaited one by one with no try/catch, so if any one throws, for
                // example because the function is not defined, every call after it is skipped.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");

                // Imports the dashboard module, overwriting _module, and awaits it so the module's
                // top-level code has run before the next call.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/dashboard-2.js");

                // Runs after both imports and after the stat cards, orders chart and map
                // placeholders are in the DOM. That includes the donut-chart divs, orders-chart
                // and map_1, which are the elements this loader can work on.
                await JsRuntime.InvokeVoidAsync("loadDashboard2");



                // Passes the attribute name and value "compact", the same pair the info alert
                // tells readers to put on the html tag. Because this runs only after the first
                // render, the page first shows whatever sidebar size the html element already had,
                // and switches to compact when this call completes.
                await JsRuntime.InvokeVoidAsync("updateHtmlAttributes",
                    "data-sidenav-size", "compact");

                // Called after the html attribute has changed, so anything this loader reads from
                // the html element already sees the compact size.
                await JsRuntime.InvokeVoidAsync("loadConfig");

                // Last call in the first-render sequence. It runs only if every awaited call above
                // completed without throwing.
                await JsRuntime.InvokeVoidAsync("loadApps");

            }
        }

        /// <summary>
        /// A private attribute type nested in Compact that derives from RenderModeAttribute. It
        /// gives the component a render mode through its Mode property.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the shared InteractiveServer mode. The component runs on the server, and
            /// events and JS interop travel over the live connection. This mode prerenders by
            /// default, which is why the interop work waits for OnAfterRenderAsync.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
