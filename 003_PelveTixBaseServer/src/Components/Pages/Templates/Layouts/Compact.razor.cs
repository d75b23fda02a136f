/*
 * Serves a routed dashboard page whose body is one constant block of HTML, with only two moving
 * parts: a breadcrumb child component and a chain of browser script calls. BuildRenderTree emits a
 * container-fluid wrapper holding the breadcrumb, then appends the constant markup as a sibling of
 * that wrapper. This matches the title-then-content structure that the markup's own info alert
 * describes. The class opts into interactive server rendering, so OnAfterRenderAsync runs once the
 * page is live. On the first render only, it imports two script modules and calls four global
 * functions, strictly one after another. The chart, map, counter and pagination placeholders in
 * the markup are empty or zero, and the C# code writes nothing into them.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Layouts
{
    /// <summary>
    /// Registers the component as a routable page for this fixed path. The template has only
    /// literal segments, so no route values reach the component, and the class declares no
    /// parameters to receive them. The attribute on the next line names the nested class below by
    /// its short form without the Attribute suffix, which C# allows in attribute usage. That
    /// attribute is what makes the page interactive on the server, and OnAfterRenderAsync depends
    /// on it.
    /// </summary>
    [Route("/blazor/templates/layouts-compact")]
    [Compact.InteractiveServerRenderMode]

    public class Compact : ComponentBase
    {
        /// <summary>
        /// Holds the whole page body as a C# raw string literal. The text starts on the line after
        /// the opening quotes, and the closing delimiter's indentation is stripped from every line.
        /// Each content line must be indented at least that far or the file will not compile. The
        /// literal is not interpolated, and no run of three quotes occurs inside, so the HTML's
        /// double quotes need no escaping. Each progress bar repeats its figure twice, for example
        /// width 18.45% with aria-valuenow 18.45 inside the 0 to 100 range. Editing one number
        /// without the other makes the drawn bar and its accessible value disagree.
        /// </summary>
        private const string PageContent = """
            <div class="container-xl">
                <div class="row">
                    <div class="col-12">
                        <div class="alert alert-info alert-bordered border-start border-info d-flex align-items-start gap-2">
                            <i class="ti ti-info-circle fs-xxl"></i>
                            <div>
                                To use the compact layout, follow this structure: wrap your page title in
                                <code>&lt;div class="container-fluid"&gt;</code> and place your main content inside
                                <code>&lt;div class="container-xl"&gt;</code>. This ensures proper spacing and alignment.
                            </div>
                        </div>
                    </div>
                </div>

                <div class="row row-cols-xxl-4 row-cols-md-2 row-cols-1">
                    <div class="col">
                        <div class="card">
                            <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                                <h5 class="card-title">Total Sales</h5>
                                <span class="badge badge-soft-success"> Monthly</span>
                            </div>
                            <div class="card-body">
                                <div class="d-flex justify-content-between align-items-center">
                                    <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                    <div class="text-end">
                                        <h3 class="mb-2 fw-normal">$<span data-target="250">0</span>K</h3>
                                        <p class="mb-0 text-muted"><span>Monthly Total Sales</span></p>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>

                    <div class="col">
                        <div class="card">
                            <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                                <h5 class="card-title">Total Orders</h5>
                                <span class="badge badge-soft-primary"> Monthly</span>
                            </div>
                            <div class="card-body">
                                <div class="d-flex justify-content-between align-items-center">
                                    <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                    <div class="text-end">
                                        <h3 class="mb-2 fw-normal"><span data-target="180">0</span></h3>
                                        <p class="mb-0 text-muted"><span>Monthly Total Orders</span></p>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>

                    <div class="col">
                        <div class="card">
                            <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                                <h5 class="card-title">New Customers</h5>
                                <span class="badge badge-soft-info"> Monthly</span>
                            </div>
                            <div class="card-body">
                                <div class="d-flex justify-content-between align-items-center">
                                    <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                    <div class="text-end">
                                        <h3 class="mb-2 fw-normal"><span data-target="50,895">0</span></h3>
                                        <p class="mb-0 text-muted"><span>Monthly New Customers</span></p>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>

                    <div class="col">
                        <div class="card">
                            <div class="card-header d-flex border-dashed justify-content-between align-items-center">
                                <h5 class="card-title">Revenue</h5>
                                <span class="badge badge-soft-warning"> Monthly</span>
                            </div>
                            <div class="card-body">
                                <div class="d-flex justify-content-between align-items-center">
                                    <div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
                                    <div class="text-end">
                                        <h3 class="mb-2 fw-normal">$<span data-target="50.33">0</span>K</h3>
                                        <p class="mb-0 text-muted"><span>Monthly Revenue</span></p>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>

                <div class="row">
                    <div class="col-12">
                        <div class="card">
                            <div class="card-header card-tabs d-flex align-items-center">
                                <div class="flex-grow-1">
                                    <h4 class="card-title">Orders Statics</h4>
                                </div>
                                <ul class="nav nav-tabs nav-justified card-header-tabs nav-bordered">
                                    <li class="nav-item">
                                        <a href="#today-ct" data-bs-toggle="tab" aria-expanded="false" class="nav-link">
                                            <i class="ti ti-home d-md-none d-block"></i>
                                            <span class="d-none d-md-block">Today</span>
                                        </a>
                                    </li>
                                    <li class="nav-item">
                                        <a href="#monthly-ct" data-bs-toggle="tab" aria-expanded="true" class="nav-link active">
                                            <i class="ti ti-user-circle d-md-none d-block"></i>
                                            <span class="d-none d-md-block">Monthly</span>
                                        </a>
                                    </li>
                                    <li class="nav-item">
                                        <a href="#annual-ct" data-bs-toggle="tab" aria-expanded="false" class="nav-link">
                                            <i class="ti ti-settings d-md-none d-block"></i>
                                            <span class="d-none d-md-block">Annual</span>
                                        </a>
                                    </li>
                                </ul>
                            </div>
                            <div class="card-body p-0">
                                <div class="row g-0">
                                    <div class="col-xxl-8 border-end border-dashed">
                                        <div id="orders-chart" style="min-height: 405px;"></div>
                                    </div>
                                    <div class="col-xxl-4">
                                        <div class="p-3 bg-light-subtle border-bottom border-dashed">
                                            <div class="row">
                                                <div class="col">
                                                    <h4 class="fs-sm mb-1">Would you like the full report?</h4>
                                                    <small class="text-muted fs-xs mb-0">
                                                        All 120 orders have been successfully delivered
                                                    </small>
                                                </div>
                                                <div class="col-auto align-self-center">
                                                    <button type="button" class="btn btn-sm btn-default rounded-circle btn-icon" data-bs-toggle="tooltip" data-bs-placement="top" data-bs-title="Download"><i class="ti ti-download fs-xl"></i></button>
                                                </div>
                                            </div>
                                        </div>
                                        <div class="row row-cols-xxl-2 row-cols-md-2 row-cols-1 g-1 p-1">
                                            <div class="col">
                                                <div class="card rounded-0 border border-dashed mb-0">
                                                    <div class="card-body">
                                                        <div class="mb-3 d-flex justify-content-between align-items-center">
                                                            <h5 class="fs-xl mb-0">$24,500</h5>
                                                            <span>18.45% <i class="ti ti-arrow-up text-success"></i></span>
                                                        </div>
                                                        <p class="text-muted mb-2"><span>Total sales in period</span></p>
                                                        <div class="progress progress-sm mb-0">
                                                            <div class="progress-bar bg-secondary" role="progressbar" style="width: 18.45%" aria-valuenow="18.45" aria-valuemin="0" aria-valuemax="100"></div>
                                                        </div>
                                                    </div>
                                                </div>
                                            </div>

                                            <div class="col">
                                                <div class="card rounded-0 border border-dashed mb-0">
                                                    <div class="card-body">
                                                        <div class="mb-3 d-flex justify-content-between align-items-center">
                                                            <h5 class="fs-xl mb-0">1,240</h5>
                                                            <span>10.35% <i class="ti ti-arrow-down text-danger"></i></span>
                                                        </div>
                                                        <p class="text-muted mb-2"><span>Number of customers</span></p>
                                                        <div class="progress progress-sm mb-0">
                                                            <div class="progress-bar bg-secondary" role="progressbar" style="width: 10.35%" aria-valuenow="10.35" aria-valuemin="0" aria-valuemax="100"></div>
                                                        </div>
                                                    </div>
                                                </div>
                                            </div>

                                            <div class="col">
                                                <div class="card rounded-0 border border-dashed mb-0">
                                                    <div class="card-body">
                                                        <div class="mb-3 d-flex justify-content-between align-items-center">
                                                            <h5 class="fs-xl mb-0">3,750</h5>
                                                            <span>22.61% <i class="ti ti-bolt text-primary"></i></span>
                                                        </div>
                                                        <p class="text-muted mb-2 text-truncate"><span>Products sold in the period</span></p>
                                                        <div class="progress progress-sm mb-0">
                                                            <div class="progress-bar bg-secondary" role="progressbar" style="width: 22.61%" aria-valuenow="22.61" aria-valuemin="0" aria-valuemax="100"></div>
                                                        </div>
                                                    </div>
                                                </div>
                                            </div>

                                            <div class="col">
                                                <div class="card rounded-0 border border-dashed mb-0">
                                                    <div class="card-body">
                                                        <div class="mb-3 d-flex justify-content-between align-items-center">
                                                            <h5 class="fs-xl mb-0">$65.49 <small class="fs-6">USD</small></h5>
                                                            <span>5.92% <i class="ti ti-arrow-up text-success"></i></span>
                                                        </div>
                                                        <p class="text-muted mb-2"><span>Average order value</span></p>
                                                        <div class="progress progress-sm mb-0">
                                                            <div class="progress-bar bg-secondary" role="progressbar" style="width: 5.92%" aria-valuenow="5.92" aria-valuemin="0" aria-valuemax="100"></div>
                                                        </div>
                                                    </div>
                                                </div>
                                            </div>
                                        </div>

                                        <div class="text-center my-3">
                                            <a href="chat" class="link-reset text-decoration-underline fw-semibold link-offset-3">
                                                View all Reports <i class="ti ti-send-2"></i>
                                            </a>
                                        </div>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>

                <div class="row">
                    <div class="col-xxl-6">
                        <div data-table data-table-rows-per-page="5" class="card">
                            <div class="card-header justify-content-between align-items-center border-dashed">
                                <h4 class="card-title mb-0">Product Inventory</h4>
                                <div class="d-flex gap-2">
                                    <a href="ecommerce-add-product" class="btn btn-sm btn-soft-secondary">
                                        <i class="ti ti-plus me-1"></i> Add Product
                                    </a>
                                    <a href="javascript:void(0);" class="btn btn-sm btn-primary">
                                        <i class="ti ti-file-export me-1"></i> Export CSV
                                    </a>
                                </div>
                            </div>

                            <div class="card-body p-0">
                                <div class="table-responsive">
                                    <table class="table table-centered table-custom table-sm table-nowrap table-hover mb-0">
                                        <tbody>
                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/products/1.png" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Smart Watch</a></h5>
                                                            <span class="text-muted fs-xs">Wearables</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Stock</span>
                                                    <h5 class="fs-base mt-1 fw-normal">120 units</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Price</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$89.99</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Ratings</span>
                                                    <h5 class="fs-base mt-1 fw-normal">
                                                        <span class="text-warning">
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star"></span>
                                                        </span>
                                                        <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(45)</a></span>
                                                    </h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Active</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">Edit Product</a>
                                                            <a href="#" class="dropdown-item">Remove</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/products/2.png" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Bluetooth Speaker</a></h5>
                                                            <span class="text-muted fs-xs">Audio</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Stock</span>
                                                    <h5 class="fs-base mt-1 fw-normal">75 units</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Price</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$39.50</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Ratings</span>
                                                    <h5 class="fs-base mt-1 fw-normal">
                                                        <span class="text-warning">
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star"></span>
                                                            <span class="ti ti-star"></span>
                                                        </span>
                                                        <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(20)</a></span>
                                                    </h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-warning"></i> Low Stock</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">Edit Product</a>
                                                            <a href="#" class="dropdown-item">Remove</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/products/4.png" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Gaming Mouse</a></h5>
                                                            <span class="text-muted fs-xs">Accessories</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Stock</span>
                                                    <h5 class="fs-base mt-1 fw-normal">0 units</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Price</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$24.99</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Ratings</span>
                                                    <h5 class="fs-base mt-1 fw-normal">
                                                        <span class="text-warning">
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                        </span>
                                                        <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(14)</a></span>
                                                    </h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-danger"></i> Out of Stock</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">Edit Product</a>
                                                            <a href="#" class="dropdown-item">Remove</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/products/5.png" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">4K Action Camera</a></h5>
                                                            <span class="text-muted fs-xs">Cameras</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Stock</span>
                                                    <h5 class="fs-base mt-1 fw-normal">60 units</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Price</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$149.00</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Ratings</span>
                                                    <h5 class="fs-base mt-1 fw-normal">
                                                        <span class="text-warning">
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star"></span>
                                                        </span>
                                                        <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(31)</a></span>
                                                    </h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Active</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">Edit Product</a>
                                                            <a href="#" class="dropdown-item">Remove</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/products/6.png" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">Fitness Tracker Band</a></h5>
                                                            <span class="text-muted fs-xs">Wearables</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Stock</span>
                                                    <h5 class="fs-base mt-1 fw-normal">220 units</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Price</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$34.95</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Ratings</span>
                                                    <h5 class="fs-base mt-1 fw-normal">
                                                        <span class="text-warning">
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-filled"></span>
                                                            <span class="ti ti-star-half-filled"></span>
                                                        </span>
                                                        <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">(18)</a></span>
                                                    </h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Active</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">Edit Product</a>
                                                            <a href="#" class="dropdown-item">Remove</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>
                                        </tbody>
                                    </table>
                                </div>
                            </div>

                            <div class="card-footer border-0">
                                <div class="align-items-center justify-content-between row text-center text-sm-start">
                                    <div class="col-sm">
                                        <div data-table-pagination-info="products"></div>
                                    </div>
                                    <div class="col-sm-auto mt-3 mt-sm-0">
                                        <div data-table-pagination></div>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>

                    <div class="col-xxl-6">
                        <div data-table data-table-rows-per-page="5" class="card">
                            <div class="card-header justify-content-between align-items-center border-dashed">
                                <h4 class="card-title mb-0">Recent Orders</h4>
                                <div class="d-flex gap-2">
                                    <a href="javascript:void(0);" class="btn btn-sm btn-soft-secondary">
                                        <i class="ti ti-plus me-1"></i> Add Order
                                    </a>
                                    <a href="javascript:void(0);" class="btn btn-sm btn-primary">
                                        <i class="ti ti-file-export me-1"></i> Export CSV
                                    </a>
                                </div>
                            </div>
                            <div class="card-body p-0">
                                <div class="table-responsive">
                                    <table class="table table-centered table-custom table-sm table-nowrap table-hover mb-0">
                                        <tbody>
                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/users/user-1.jpg" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1001</a></h5>
                                                            <span class="text-muted fs-xs">John Doe</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Product</span>
                                                    <h5 class="fs-base mt-1 fw-normal">Smart Watch</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Date</span>
                                                    <h5 class="fs-base mt-1 fw-normal">2025-04-29</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Amount</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$89.99</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Delivered
                                                    </h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">View Details</a>
                                                            <a href="#" class="dropdown-item">Cancel Order</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1002</a></h5>
                                                            <span class="text-muted fs-xs">Emma Watson</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Product</span>
                                                    <h5 class="fs-base mt-1 fw-normal">Bluetooth Speaker</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Date</span>
                                                    <h5 class="fs-base mt-1 fw-normal">2025-04-28</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Amount</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$39.50</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-warning"></i> Pending</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">View Details</a>
                                                            <a href="#" class="dropdown-item">Cancel Order</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1003</a></h5>
                                                            <span class="text-muted fs-xs">Liam Johnson</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Product</span>
                                                    <h5 class="fs-base mt-1 fw-normal">Smart Watch</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Date</span>
                                                    <h5 class="fs-base mt-1 fw-normal">2025-04-27</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Amount</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$89.99</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Completed</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">View Details</a>
                                                            <a href="#" class="dropdown-item">Cancel Order</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1004</a></h5>
                                                            <span class="text-muted fs-xs">Olivia Brown</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Product</span>
                                                    <h5 class="fs-base mt-1 fw-normal">Gaming Mouse</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Date</span>
                                                    <h5 class="fs-base mt-1 fw-normal">2025-04-26</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Amount</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$24.99</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-danger"></i> Cancelled</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">View Details</a>
                                                            <a href="#" class="dropdown-item">Cancel Order</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td>
                                                    <div class="d-flex align-items-center">
                                                        <img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="" class="avatar-sm rounded-circle me-2">
                                                        <div>
                                                            <h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">#ORD-1005</a></h5>
                                                            <span class="text-muted fs-xs">Noah Smith</span>
                                                        </div>
                                                    </div>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Product</span>
                                                    <h5 class="fs-base mt-1 fw-normal">Fitness Tracker Band</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Date</span>
                                                    <h5 class="fs-base mt-1 fw-normal">2025-04-25</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Amount</span>
                                                    <h5 class="fs-base mt-1 fw-normal">$34.95</h5>
                                                </td>
                                                <td>
                                                    <span class="text-muted fs-xs">Status</span>
                                                    <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-success"></i> Completed</h5>
                                                </td>
                                                <td style="width: 30px;">
                                                    <div class="dropdown">
                                                        <a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
                                                        <div class="dropdown-menu dropdown-menu-end">
                                                            <a href="#" class="dropdown-item">View Details</a>
                                                            <a href="#" class="dropdown-item">Cancel Order</a>
                                                        </div>
                                                    </div>
                                                </td>
                                            </tr>
                                        </tbody>
                                    </table>
                                </div>
                            </div>

                            <div class="card-footer border-0">
                                <div class="align-items-center justify-content-between row text-center text-sm-start">
                                    <div class="col-sm">
                                        <div data-table-pagination-info="orders"></div>
                                    </div>
                                    <div class="col-sm-auto mt-3 mt-sm-0">
                                        <div data-table-pagination></div>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>

                <div class="row">
                    <div class="col-12">
                        <div class="card">
                            <div class="card-header justify-content-between align-items-center">
                                <h5 class="card-title">Transactions Worldwide</h5>
                                <div class="card-action">
                                    <a href="#!" class="card-action-item" data-action="card-toggle"><i class="ti ti-chevron-up"></i></a>
                                    <a href="#!" class="card-action-item" data-action="card-refresh"><i class="ti ti-refresh"></i></a>
                                    <a href="#!" class="card-action-item" data-action="card-close"><i class="ti ti-x"></i></a>
                                </div>
                            </div>
                            <div class="card-body pt-2">
                                <div class="row align-items-center">
                                    <div class="col-xl-6">
                                        <div class="table-responsive">
                                            <table class="table table-custom table-nowrap table-hover table-centered mb-0">
                                                <thead class="bg-light align-middle bg-opacity-25 thead-sm">
                                                    <tr class="text-uppercase fs-xxs">
                                                        <th class="text-muted">Tran. No.</th>
                                                        <th class="text-muted">Order</th>
                                                        <th class="text-muted">Date</th>
                                                        <th class="text-muted">Amount</th>
                                                        <th class="text-muted">Status</th>
                                                        <th class="text-muted">Payment Method</th>
                                                    </tr>
                                                </thead>
                                                <tbody>
                                                    <tr>
                                                        <td><a href="#!" class="link-reset fw-semibold">#TR-3468</a></td>
                                                        <td>#ORD-1003 - Smart Watch</td>
                                                        <td>27 Apr 2025 <small class="text-muted">02:15 PM</small></td>
                                                        <td class="fw-semibold">$89.99</td>
                                                        <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                        <td><img src="/base/inspinia-blazor/images/cards/mastercard.svg" alt="" class="me-2" height="28"> xxxx 1123
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td><a href="#!" class="link-reset fw-semibold">#TR-3469</a></td>
                                                        <td>#ORD-1004 - Gaming Mouse</td>
                                                        <td>26 Apr 2025 <small class="text-muted">09:42 AM</small></td>
                                                        <td class="fw-semibold">$24.99</td>
                                                        <td><span class="badge badge-soft-danger fs-xxs"><i class="ti ti-point-filled"></i> Failed</span></td>
                                                        <td><img src="/base/inspinia-blazor/images/cards/visa.svg" alt="" class="me-2" height="28"> xxxx 3490
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td><a href="#!" class="link-reset fw-semibold">#TR-3470</a></td>
                                                        <td>#ORD-1005 - Fitness Tracker Band</td>
                                                        <td>25 Apr 2025 <small class="text-muted">11:10 AM</small></td>
                                                        <td class="fw-semibold">$34.95</td>
                                                        <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                        <td><img src="/base/inspinia-blazor/images/cards/american-express.svg" alt="" class="me-2" height="28"> xxxx 8765
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td><a href="#!" class="link-reset fw-semibold">#TR-3471</a></td>
                                                        <td>#ORD-1006 - Wireless Keyboard</td>
                                                        <td>24 Apr 2025 <small class="text-muted">08:58 PM</small></td>
                                                        <td class="fw-semibold">$59.00</td>
                                                        <td><span class="badge badge-soft-warning fs-xxs"><i class="ti ti-point-filled"></i> Pending</span></td>
                                                        <td><img src="/base/inspinia-blazor/images/cards/mastercard.svg" alt="" class="me-2" height="28"> xxxx 5566
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td><a href="#!" class="link-reset fw-semibold">#TR-3472</a></td>
                                                        <td>#ORD-1007 - Portable Charger</td>
                                                        <td>23 Apr 2025 <small class="text-muted">05:37 PM</small></td>
                                                        <td class="fw-semibold">$45.80</td>
                                                        <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                        <td><img src="/base/inspinia-blazor/images/cards/visa.svg" alt="" class="me-2" height="28"> xxxx 9012
                                                        </td>
                                                    </tr>
                                                </tbody>
                                            </table>
                                        </div>

                                        <div class="text-center mt-3">
                                            <a href="#!" class="link-reset text-decoration-underline fw-semibold link-offset-3">
                                                View All Transactions <i class="ti ti-send-2"></i>
                                            </a>
                                        </div>
                                    </div>
                                    <div class="col-xl-6">
                                        <div id="map_1" class="w-100 mt-4 mt-xl-0" style="height: 297px"></div>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
            """;

        /// <summary>
        /// Set by the framework's dependency injection after construction and before any lifecycle
        /// method runs, so it is ready by the time OnAfterRenderAsync uses it. This class never
        /// assigns it. In interactive server mode, each call through it is sent over the live
        /// connection to the browser and awaited there. That is why the calls can only succeed once
        /// the page is interactive.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Holds the reference returned by the most recent import call in OnAfterRenderAsync. It is
        /// null until the first interactive render has completed those awaits. After that it refers
        /// to the second imported module, because the second import assigns over the first.
        /// </summary>
        private IJSObjectReference _module;

        /// <summary>
        /// Builds the same tree on every render, because it reads no state and no parameters. The
        /// tree is one div wrapper with the breadcrumb inside it, followed by the markup block as a
        /// sibling of that div rather than a child. The sequence numbers 0 to 4 are fixed per call
        /// site and increase in source order, which is what the diffing renderer relies on to match
        /// frames between renders. Reusing a number for two calls or computing numbers at runtime
        /// would break that matching. The base method is not called, so everything the page shows
        /// comes from these frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Opens the wrapper that the info alert text in the markup tells page authors to use
            // around the page title. Attributes must be added immediately after their element
            // frame is opened and before any child is added. Otherwise the builder throws, so the
            // class attribute has to come next.
            builder.OpenElement(0, "div");
            // Uses container-fluid for the title wrapper, while the outer div of the markup block
            // uses container-xl. The pairing follows the structure the alert text in the markup
            // spells out, so changing either class changes the layout the page itself documents.
            builder.AddAttribute(1, "class", "container-fluid");
            // Nests the breadcrumb component inside the wrapper div. As a component frame it gets
            // its own lifecycle. Its sequence number and type stay the same across renders, so the
            // renderer keeps and reuses the existing child instance instead of creating a new one
            // on each render of this page.
            builder.OpenComponent<PageBreadcrumb>(2);
            // Passes the title by property name as a string. PageBreadcrumb must expose a
            // parameter named Title that accepts a string; a missing or misspelled name is not
            // caught at compile time and makes Blazor fail at runtime when it applies the
            // parameters. Because the value is an unchanging string literal, later renders hand
            // the child an equal value of a type Blazor treats as unchanged.
            builder.AddComponentParameter(3, "Title", "Compact");
            // Closes the component frame before the enclosing element. The builder tracks opened
            // frames as a stack, so closes must mirror the nesting order, or the tree is built
            // wrongly or the builder throws.
            builder.CloseComponent();
            // Ends the wrapper with the breadcrumb as its only child, so the markup added next
            // lands beside the wrapper rather than inside it.
            builder.CloseElement();
            // Adds the constant HTML as a single markup frame, inserted without HTML encoding,
            // unlike text added as content. That is why its tags become real elements. It is also
            // why the two code samples in the alert write their angle brackets as &lt; and &gt;.
            // Literal brackets there would produce real div elements instead of visible sample
            // text. The renderer treats the block as one unit and does not diff inside it. The
            // same string is passed on each render, so a re-render leaves the browser's DOM within
            // it as it was, including any changes made there after the first render.
            builder.AddMarkupContent(4, PageContent);
        }

        /// <summary>
        /// Runs after each render of the interactive component, with firstRender true only on the
        /// first render of this instance. It is not invoked during static prerendering, so the
        /// script calls never run before a browser connection exists. Every call is awaited in
        /// turn, so each step starts only after the browser has finished the previous one. Nothing
        /// here catches exceptions: a failing call skips all later calls, and the error propagates
        /// into Blazor's lifecycle error handling, which on the server ends the circuit.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limits the imports and load calls to the first render. Later re-renders of this
            // instance, such as one caused by StateHasChanged, therefore neither import again nor
            // repeat the load functions over the same elements. A new instance, for example after
            // navigating away and back to this route, gets its own first render and repeats the
            // whole sequence.
            if (firstRender)
            {
                // Uses the browser's dynamic import through the runtime's import identifier. The
                // returned task completes only after the module has been fetched and evaluated, so
                // any top-level code in it has run before the next line. The path is rooted at the
                // site root, so it resolves the same way whatever the current page address is.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
                // Invoked on the runtime rather than on the module reference, so the name is
                // looked up from the browser's global scope and must be reachable there when this
                // line runs; if it is not, the await throws a JSException. The markup's two
                // data-table cards each hold exactly five rows, equal to their
                // data-table-rows-per-page value of 5, and their pagination divs are empty. This
                // class supplies no paging of its own.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                // Imports the second module in the same way and stores its reference in _module,
                // replacing the value from the first import. It comes after loadCustomTable has
                // completed, and loadDashboard2 is called only after this import's task has
                // finished.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/dashboard-2.js");
                // Also resolved by global name after the second import has finished. The markup
                // elements that C# leaves unfilled here include four divs marked with a donut
                // data-chart value, the orders-chart div, the map_1 div, and counter spans whose
                // text starts at 0. Those spans carry data-target values such as 250 or 50.33.
                await JsRuntime.InvokeVoidAsync("loadDashboard2");
                // No further import precedes this call or the next, so both names must already be
                // reachable globally when the awaits reach them. Their order, after both load
                // calls above and with loadApps last, is fixed by the sequential awaits.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Final step of the first-render work. It runs only if every earlier import and
                // call succeeded, and once it completes, later renders of this instance do nothing
                // in this method.
                await JsRuntime.InvokeVoidAsync("loadApps");                
            }
        }

        /// <summary>
        /// A component written directly in C# selects its render mode through a class attribute
        /// derived from RenderModeAttribute. Overriding Mode is all such an attribute needs. The
        /// class is private and sealed, so only code inside Compact can name it, and the only use
        /// here is the attribute on Compact itself.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the shared InteractiveServer mode, which prerenders by default. The page's
            /// HTML is first produced statically on the server, then rendered again once the
            /// interactive connection is up. Only that interactive pass reaches OnAfterRenderAsync
            /// with firstRender true. Changing the returned mode changes where the component runs
            /// and therefore where the JsRuntime calls in this class originate.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
