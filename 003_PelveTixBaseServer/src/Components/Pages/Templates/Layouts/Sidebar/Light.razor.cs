/*
 * Serves a static dashboard demo as a routable page and, once the browser connection is live, runs
 * a fixed chain of JavaScript calls against it. The render tree is written by hand: one container
 * div holding a breadcrumb component and five constant HTML blocks, so every render emits
 * identical frames. On the first render only, OnAfterRenderAsync imports two script modules and
 * calls a global setup function after each. It then passes data-menu-color and light to
 * updateHtmlAttributes and calls two more global functions. No C# state feeds the markup; every
 * figure, row and empty chart container is literal text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Layouts.Sidebar
{
    /// <summary>
    /// The route template is a fixed path with no parameters, so the router matches only this URL,
    /// ignoring case as Blazor routing does. The render-mode attribute on the next line names the
    /// private nested InteractiveServerRenderModeAttribute declared at the end of this class. C#
    /// lets an attribute be written without its Attribute suffix, and the Light. prefix finds it
    /// inside this type. This attribute asks for interactive server rendering, and lifecycle hooks
    /// such as OnAfterRenderAsync run only for interactively rendered components.
    /// </summary>
    [Route("/blazor/templates/sidebar-light")]
    [Light.InteractiveServerRenderMode]
    public class Light : ComponentBase
    {
        /// <summary>
        /// Filled by property injection after construction and before any lifecycle method, so it
        /// can be used in OnAfterRenderAsync but is still null inside a constructor; default! only
        /// quiets nullable warnings. In interactive server mode every call through it is a message
        /// to the browser over the circuit. That is why it is touched only after render: during
        /// server prerendering there is no browser to talk to, and interop calls throw.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;
        /// <summary>
        /// Receives the IJSObjectReference returned by each dynamic import in OnAfterRenderAsync.
        /// The second import overwrites the first, so after the first render it refers to the
        /// dashboard-2.js module. Before that it is null despite default!, which only marks it as
        /// assigned for nullable analysis.
        /// </summary>
        private IJSObjectReference _module = default!;

        /// <summary>
        /// Builds the page without Razor markup. Sequence numbers 0 to 9 are literals that rise in
        /// source order, and the diff uses them to pair each frame with its counterpart from the
        /// last render, so keep them fixed per call rather than computed. With no branches or loops
        /// here, every render yields the same ten-numbered frame list: the div, its class
        /// attribute, the breadcrumb and its Title, and six markup blocks.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Opens the outer div; every frame up to the matching CloseElement becomes its child.
            // Opens and closes must pair up, since the renderer rejects a tree that leaves an
            // element open.
            builder.OpenElement(0, "div");
            // Attributes must be added straight after OpenElement, before any child frame; adding
            // this one after the breadcrumb would throw InvalidOperationException. container-fluid
            // is the Bootstrap class for a full-width container.
            builder.AddAttribute(1, "class", "container-fluid");
            // Inserts the breadcrumb as a child component. Blazor keeps the same PageBreadcrumb
            // instance across renders as long as sequence 2 still opens a component of that type
            // at this position. Its only parameter is a string that never changes, so a later
            // render of this page sees no parameter change and does not re-render the breadcrumb.
            builder.OpenComponent<PageBreadcrumb>(2);
            // The parameter name is a string matched at runtime against PageBreadcrumb's
            // properties, not checked at build time. If that component has no settable Title
            // parameter, setting parameters throws when the page renders, so renaming that
            // property means changing this string too.
            builder.AddComponentParameter(3, "Title", "Light Menu");
            // Ends the component frame so the following markup becomes a sibling of the breadcrumb
            // inside the div rather than part of it.
            builder.CloseComponent();
            // Whitespace only: two CRLF line breaks and four spaces between the breadcrumb and the
            // alert. It is a markup frame with its own sequence number, and a browser collapses
            // such whitespace next to block-level rows.
            builder.AddMarkupContent(4, "\r\n\r\n    ");
            // Markup frames are inserted as raw HTML without encoding, so each constant must be a
            // self-contained, well-formed fragment. The &lt; and &gt; entities in the alert reach
            // the browser as written and display as angle brackets. The diff compares a markup
            // frame by its string, so an unchanged constant means no DOM update for this block on
            // later renders.
            builder.AddMarkupContent(5, InfoAlertMarkup);
            // Second row: the four stat cards. Like every block here it is a constant, so later
            // renders leave its DOM untouched, including anything browser code has written into
            // its spans and chart divs.
            builder.AddMarkupContent(6, StatCardsMarkup);
            // Third row: the orders card with tabs, the #orders-chart container and four metric
            // tiles. The order of these calls is the vertical order of the rows on the page.
            builder.AddMarkupContent(7, OrdersStatisticsMarkup);
            // Fourth row: the product inventory and recent orders tables, side by side at the xxl
            // breakpoint. Its data-table attributes and empty pagination divs are already in the
            // DOM by the time OnAfterRenderAsync calls loadCustomTable.
            builder.AddMarkupContent(8, ProductsAndOrdersMarkup);
            // Last row: the transactions table and the #map_1 container. Its constant has no
            // trailing newline, unlike the other four.
            builder.AddMarkupContent(9, TransactionsMarkup);
            // Closes the outer div opened at sequence 0, balancing the tree.
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after each render once the browser DOM has been updated, and never during
        /// prerendering, so the elements written by BuildRenderTree exist before any script call
        /// arrives. Finishing this task does not trigger another render. Every JavaScript call is
        /// awaited in turn, so each starts only after the previous one, including any promise it
        /// returned, has settled. A failure at any step skips all later steps.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // firstRender is true only for the first render of this component instance, so the
            // sequence runs once per instance. Navigating away and back creates a new instance and
            // runs it again. Later renders of the same instance skip the whole block.
            if (firstRender)
            {
                // Invoking "import" calls the browser's dynamic import with this root-relative
                // path and wraps the resulting module as an IJSObjectReference. Awaiting it means
                // the module has been fetched and its top-level code has run before the next call.
                // Browsers cache modules by URL, so a later import of the same path within the
                // same document returns that module without re-running its top-level code. A
                // failed fetch or a module error surfaces as a JSException and aborts the rest of
                // the sequence.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");

                // Called through JsRuntime by name, so the identifier is resolved from the
                // browser's global scope, not from the module reference just stored. Whatever
                // defines loadCustomTable globally must have done so by the time this call
                // arrives, and the awaited import above is the only step that precedes it. No
                // arguments are passed, and any return value is ignored.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");

                // Second dynamic import, again awaited so that dashboard-2.js has been evaluated
                // before loadDashboard2 is called. It reuses _module, replacing the
                // custom-table.js reference stored above. Custom-table setup has fully settled
                // before this module is even requested.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/dashboard-2.js");

                // Same global-name lookup as loadCustomTable. The orders-chart and map_1
                // containers, the donut-chart divs and the data-target spans are already in the
                // DOM, because this method runs only after the render has reached the browser.
                // Calling it from OnInitializedAsync instead would run before these elements exist
                // and, under prerendering, before any browser connection.
                await JsRuntime.InvokeVoidAsync("loadDashboard2");
                // Passes two strings, serialized as JSON arguments: the attribute name and value
                // that the info alert tells readers to put on the html tag. This is the only place
                // in the class that uses that pair in code, since the markup itself carries no
                // data-menu-color attribute. It runs after both dashboard loaders and before
                // loadConfig and loadApps.
                await JsRuntime.InvokeVoidAsync("updateHtmlAttributes", "data-menu-color", "light");
                // Called with no arguments, and only after updateHtmlAttributes has settled, so it
                // runs against whatever page state that call left. Swapping the two lines changes
                // that order.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Last call in the chain. Any exception from this method, whether a JSException
                // from script or a lost connection, is not handled here. In interactive server
                // rendering an unhandled lifecycle exception ends the user's circuit, so the page
                // stops responding rather than just skipping setup.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Raw string literal: quotes need no escaping, and the indentation of the closing
        /// delimiter is stripped from every line, so content lines must stay indented at least that
        /// far or the code does not build. The blank line before the delimiter leaves one trailing
        /// newline in the value. Its text names data-menu-color="light" on the html tag, the same
        /// pair OnAfterRenderAsync passes to updateHtmlAttributes. Being const, the value is fixed
        /// at build time and shared by every instance.
        /// </summary>
        private const string InfoAlertMarkup = """
            <div class="row">
                <div class="col-12">
                    <div class="alert alert-info alert-bordered border-start border-info d-flex align-items-start gap-2">
                        <i class="ti ti-info-circle fs-xxl"></i>
                        <div>
                            To switch to a light sidebar, add
                            <code>data-menu-color="light"</code> to the
                            <code>&lt;html&gt;</code> tag in your layout.
                        </div>
                    </div>
                </div>
            </div>

            """;

        /// <summary>
        /// Four cards in a Bootstrap row with row-cols-1, row-cols-md-2 and row-cols-xxl-4. That
        /// gives one card per line on small screens, two per line from md (four cards make two
        /// lines), and all four on one line from xxl. Each card has an empty donut-chart div and a
        /// span whose text is 0, with its figure held in data-target. Nothing in C# reads
        /// data-target, so the 0 shows unless browser code changes it. The values use different
        /// formats: plain integers, one with a thousands comma and one with a decimal point.
        /// </summary>
        private const string StatCardsMarkup = """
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

            """;

        /// <summary>
        /// A tabbed card whose body splits the 12 grid columns into 8 plus 4 at xxl, with the empty
        /// #orders-chart div (min-height 405px) on the left. The Monthly tab starts active with
        /// aria-expanded true. Each of the four metric tiles pairs its progress bar's CSS width
        /// with aria-valuenow, for example 18.45% with 18.45 on a 0 to 100 scale. Edits must change
        /// both so the visible bar and the accessible value stay in step. The download button uses
        /// Bootstrap tooltip attributes, which Bootstrap shows only after tooltips are initialised
        /// in script.
        /// </summary>
        private const string OrdersStatisticsMarkup = """
            <div class="row">
                <div class="col-12">
                    <div class="card">
                        <div class="card-header card-tabs d-flex align-items-center">
                            <div class="flex-grow-1"><h4 class="card-title">Orders Statics</h4></div>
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

            """;

        /// <summary>
        /// Two col-xxl-6 cards that sit side by side from xxl and stack below it. Each card is
        /// marked data-table with data-table-rows-per-page="5", holds exactly five body rows, and
        /// has empty pagination divs in its footer labelled products and orders. Links such as
        /// ecommerce-add-product have no leading slash, so they resolve against the document base
        /// URI, while image paths start with / and resolve from the site root. Each rating cell
        /// shows five star icons mixing filled, half and empty, such as four filled and one empty
        /// for the first product.
        /// </summary>
        private const string ProductsAndOrdersMarkup = """
            <div class="row">
                <div class="col-xxl-6">
                    <div data-table data-table-rows-per-page="5" class="card">
                        <div class="card-header justify-content-between align-items-center border-dashed">
                            <h4 class="card-title mb-0">Product Inventory</h4>
                            <div class="d-flex gap-2">
                                <a href="ecommerce-add-product" class="btn btn-sm btn-soft-secondary"><i class="ti ti-plus me-1"></i> Add Product
                                </a>
                                <a href="javascript:void(0);" class="btn btn-sm btn-primary"><i class="ti ti-file-export me-1"></i> Export CSV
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
                                                    <img src="/base/inspinia-blazor/images/products/1.png" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/products/2.png" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/products/4.png" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/products/5.png" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/products/6.png" alt class="avatar-sm rounded-circle me-2">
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
                                <div class="col-sm"><div data-table-pagination-info="products"></div></div>
                                <div class="col-sm-auto mt-3 mt-sm-0"><div data-table-pagination></div></div>
                            </div>
                        </div>
                    </div>
                </div>

                <div class="col-xxl-6">
                    <div data-table data-table-rows-per-page="5" class="card">
                        <div class="card-header justify-content-between align-items-center border-dashed">
                            <h4 class="card-title mb-0">Recent Orders</h4>
                            <div class="d-flex gap-2">
                                <a href="javascript:void(0);" class="btn btn-sm btn-soft-secondary"><i class="ti ti-plus me-1"></i> Add Order
                                </a>
                                <a href="javascript:void(0);" class="btn btn-sm btn-primary"><i class="ti ti-file-export me-1"></i> Export CSV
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
                                                    <img src="/base/inspinia-blazor/images/users/user-1.jpg" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/users/user-2.jpg" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/users/user-4.jpg" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/users/user-6.jpg" alt class="avatar-sm rounded-circle me-2">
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
                                                    <img src="/base/inspinia-blazor/images/users/user-5.jpg" alt class="avatar-sm rounded-circle me-2">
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
                                <div class="col-sm"><div data-table-pagination-info="orders"></div></div>
                                <div class="col-sm-auto mt-3 mt-sm-0"><div data-table-pagination></div></div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            """;

        /// <summary>
        /// A full-width card with a six-column transactions table beside the empty #map_1 div
        /// (297px high), split 6 plus 6 from xl. Every body row has the six cells the header
        /// declares, so adding a column means editing the header and all five rows. The header
        /// links carry data-action values for toggle, refresh and close with href "#!", so unless
        /// script handles them a click only changes the URL fragment. The closing delimiter follows
        /// the last line directly, so this value has no trailing newline.
        /// </summary>
        private const string TransactionsMarkup = """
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
                                                    <td>
                                                        <img src="/base/inspinia-blazor/images/cards/mastercard.svg" alt class="me-2" height="28">
                                                        xxxx 1123
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><a href="#!" class="link-reset fw-semibold">#TR-3469</a></td>
                                                    <td>#ORD-1004 - Gaming Mouse</td>
                                                    <td>26 Apr 2025 <small class="text-muted">09:42 AM</small></td>
                                                    <td class="fw-semibold">$24.99</td>
                                                    <td><span class="badge badge-soft-danger fs-xxs"><i class="ti ti-point-filled"></i> Failed</span></td>
                                                    <td>
                                                        <img src="/base/inspinia-blazor/images/cards/visa.svg" alt class="me-2" height="28"> xxxx 3490
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><a href="#!" class="link-reset fw-semibold">#TR-3470</a></td>
                                                    <td>#ORD-1005 - Fitness Tracker Band</td>
                                                    <td>25 Apr 2025 <small class="text-muted">11:10 AM</small></td>
                                                    <td class="fw-semibold">$34.95</td>
                                                    <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                    <td>
                                                        <img src="/base/inspinia-blazor/images/cards/american-express.svg" alt class="me-2" height="28"> xxxx 8765
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><a href="#!" class="link-reset fw-semibold">#TR-3471</a></td>
                                                    <td>#ORD-1006 - Wireless Keyboard</td>
                                                    <td>24 Apr 2025 <small class="text-muted">08:58 PM</small></td>
                                                    <td class="fw-semibold">$59.00</td>
                                                    <td><span class="badge badge-soft-warning fs-xxs"><i class="ti ti-point-filled"></i> Pending</span></td>
                                                    <td>
                                                        <img src="/base/inspinia-blazor/images/cards/mastercard.svg" alt class="me-2" height="28">
                                                        xxxx 5566
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><a href="#!" class="link-reset fw-semibold">#TR-3472</a></td>
                                                    <td>#ORD-1007 - Portable Charger</td>
                                                    <td>23 Apr 2025 <small class="text-muted">05:37 PM</small></td>
                                                    <td class="fw-semibold">$45.80</td>
                                                    <td><span class="badge badge-soft-success fs-xxs"><i class="ti ti-point-filled"></i> Paid</span></td>
                                                    <td>
                                                        <img src="/base/inspinia-blazor/images/cards/visa.svg" alt class="me-2" height="28"> xxxx 9012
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
            """;

        /// <summary>
        /// Supplies the render mode for this page through RenderModeAttribute, whose abstract Mode
        /// the framework reads when it renders the component. Because it is private, sealed and
        /// nested, it can be used only inside Light, where the attribute above the class refers to
        /// it as Light.InteractiveServerRenderMode. Other pages that need the same mode cannot
        /// reuse it and must declare their own attribute or set the mode some other way.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// RenderMode, from the Web namespace imported above, provides InteractiveServer: the
            /// component runs on the server, with UI events and JS interop carried over a live
            /// connection. This built-in mode prerenders by default, so the page first arrives as
            /// static HTML and becomes interactive afterwards. OnAfterRenderAsync runs only after
            /// that switch.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
