/*
 * Builds a fixed dashboard page whose whole body is HTML text put together by static helper
 * methods and placed as raw markup inside one container div. BuildRenderTree adds a breadcrumb
 * component and then five markup blocks. Each block method joins rows made by smaller helpers,
 * such as summary cards, report cards, product, order and transaction rows and a shared row menu,
 * and wraps them in a card. After the first interactive render, OnAfterRenderAsync imports two
 * script modules and calls several JavaScript functions in a fixed order, one of which sets the
 * sidebar classes on the html element. The nested attribute puts the component in interactive
 * server mode, which the after-render step needs in order to run.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Layouts.Sidebar;

[Route("/blazor/templates/sidebar-no-icons")]
[NoIcons.InteractiveServerRenderMode]
public class NoIcons : ComponentBase
{
    /// <summary>
    /// Both imports in OnAfterRenderAsync assign to this field, so after the first render it holds
    /// the reference from the second import.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Set by the framework's injection before the component renders, which is why the
    /// null-forgiving default is enough here.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// The sequence numbers 0 to 8 are fixed literals, as Blazor's diffing expects. Each one must
    /// stay tied to the same call, so that re-renders match frames by position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "No Icons with Lines");
        builder.CloseComponent();
        // AddMarkupContent inserts the string as raw HTML without encoding it. Every helper's
        // output must therefore be well-formed markup, and interpolated values are written as they
        // are. That is what lets the "<small>" inside one report value show as an element.
        builder.AddMarkupContent(4, InfoAlert());
        builder.AddMarkupContent(5, SummaryCards());
        builder.AddMarkupContent(6, OrdersStatistics());
        builder.AddMarkupContent(7, ProductsAndOrders());
        builder.AddMarkupContent(8, TransactionsWorldwide());
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only once for each component instance, so later re-renders skip all
        // of these interop calls.
        if (firstRender)
        {
            // Each call is awaited before the next, so the order holds: import, load tables,
            // import, load dashboard, set attributes, config, apps. The named functions are
            // invoked through JsRuntime and not through the module reference, so they are looked
            // up by name on the page's window object.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/dashboard-2.js");
            await JsRuntime.InvokeVoidAsync("loadDashboard2");
            // Passes an attribute name and its value. The value is the same pair of classes that
            // the info alert tells readers to add to the html tag.
            await JsRuntime.InvokeVoidAsync("updateHtmlAttributes", "class", "sidebar-no-icons sidebar-with-line");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// The angle brackets around html are written as entities so the browser shows them as text. A
    /// raw string literal is used, so the quotes inside need no escaping.
    /// </summary>
    private static string InfoAlert() =>
        """
        <div class="row"><div class="col-12"><div class="alert alert-info alert-bordered border-start border-info d-flex align-items-start gap-2"><i class="ti ti-info-circle fs-xxl"></i>
        <div>
        If you want to remove icons and display sidebar items in line style, add the class
        <code>"sidebar-no-icons sidebar-with-line"</code> to the
        <code>&lt;html&gt;</code> tag.
        </div></div></div></div>
        """;

    /// <summary>
    /// Wraps four cards in a row that shows four per line at xxl width, two at md and one below
    /// that.
    /// </summary>
    private static string SummaryCards() =>
        "<div class=\"row row-cols-xxl-4 row-cols-md-2 row-cols-1\">"
        + SummaryCard("Total Sales", "success", "$", "250", "K", "Monthly Total Sales")
        + SummaryCard("Total Orders", "primary", "", "180", "", "Monthly Total Orders")
        + SummaryCard("New Customers", "info", "", "50,895", "", "Monthly New Customers")
        + SummaryCard("Revenue", "warning", "$", "50.33", "K", "Monthly Revenue")
        + "</div>";

    /// <summary>
    /// The figure is split so that prefix and suffix sit outside the span. For example "$", "250",
    /// "K" gives $&lt;span data-target="250"&gt;0&lt;/span&gt;K: the visible number starts at 0 and
    /// the target is kept in an attribute. Target is plain text, so values such as "50,895" are
    /// passed through unchanged.
    /// </summary>
    private static string SummaryCard(string title, string badge, string prefix, string target, string suffix, string label) =>
        $"""
        <div class="col"><div class="card"><div class="card-header d-flex border-dashed justify-content-between align-items-center"><h5 class="card-title">{title}</h5>
        <span class="badge badge-soft-{badge}"> Monthly</span></div>
        <div class="card-body"><div class="d-flex justify-content-between align-items-center"><div class="donut-chart" data-chart="donut" style="min-height: 60px; width: 60px;"></div>
        <div class="text-end"><h3 class="mb-2 fw-normal">{prefix}<span data-target="{target}">0</span>{suffix}</h3>
        <p class="mb-0 text-muted"><span>{label}</span></p></div></div></div></div></div>
        """;

    private static string OrdersStatistics()
    {
        // Each report card gets one value, a percentage, an icon class pair, extra label classes
        // and a label. The third card adds text-truncate to its label class.
        var cards = ReportCard("$24,500", "18.45", "ti-arrow-up text-success", "mb-2", "Total sales in period")
            + ReportCard("1,240", "10.35", "ti-arrow-down text-danger", "mb-2", "Number of customers")
            + ReportCard("3,750", "22.61", "ti-bolt text-primary", "mb-2 text-truncate", "Products sold in the period")
            + ReportCard("$65.49 <small class=\"fs-6\">USD</small>", "5.92", "ti-arrow-up text-success", "mb-2", "Average order value");

        // In this raw interpolated string single braces mark interpolation, so the markup itself
        // must not contain literal braces. The Monthly tab is the one marked active, and
        // orders-chart is an empty container with a minimum height.
        return $"""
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
            <div class="row row-cols-xxl-2 row-cols-md-2 row-cols-1 g-1 p-1">{cards}</div>
            <div class="text-center my-3"><a href="chat" class="link-reset text-decoration-underline fw-semibold link-offset-3">
            View all Reports <i class="ti ti-send-2"></i></a></div></div></div></div></div></div></div>
            """;
    }

    /// <summary>
    /// The percent text is used three times: in the label, as the bar width and as aria-valuenow.
    /// For example "18.45" gives "18.45%", width: 18.45% and aria-valuenow="18.45". The icon
    /// argument follows "ti" in the class list, so it carries both the icon and its colour class.
    /// </summary>
    private static string ReportCard(string value, string percent, string icon, string labelClass, string label) =>
        $"""
        <div class="col"><div class="card rounded-0 border border-dashed mb-0"><div class="card-body"><div class="mb-3 d-flex justify-content-between align-items-center"><h5 class="fs-xl mb-0">{value}</h5>
        <span>{percent}% <i class="ti {icon}"></i></span></div>
        <p class="text-muted {labelClass}"><span>{label}</span></p>
        <div class="progress progress-sm mb-0"><div class="progress-bar bg-secondary" role="progressbar" style="width: {percent}%" aria-valuenow="{percent}" aria-valuemin="0" aria-valuemax="100"></div></div></div></div></div>
        """;

    private static string ProductsAndOrders()
    {
        // Each row passes an image file name, text fields, a count of filled stars with a
        // half-star flag that goes to Stars, a review count, and a colour suffix with a status
        // word.
        var products = ProductRow("1.png", "Smart Watch", "Wearables", "120", "$89.99", 4, false, "45", "success", "Active")
            + ProductRow("2.png", "Bluetooth Speaker", "Audio", "75", "$39.50", 3, false, "20", "warning", "Low Stock")
            + ProductRow("4.png", "Gaming Mouse", "Accessories", "0", "$24.99", 5, false, "14", "danger", "Out of Stock")
            + ProductRow("5.png", "4K Action Camera", "Cameras", "60", "$149.00", 4, false, "31", "success", "Active")
            + ProductRow("6.png", "Fitness Tracker Band", "Wearables", "220", "$34.95", 4, true, "18", "success", "Active");

        var orders = OrderRow("user-1.jpg", "#ORD-1001", "John Doe", "Smart Watch", "2025-04-29", "$89.99", "success", "Delivered")
            + OrderRow("user-2.jpg", "#ORD-1002", "Emma Watson", "Bluetooth Speaker", "2025-04-28", "$39.50", "warning", "Pending")
            + OrderRow("user-4.jpg", "#ORD-1003", "Liam Johnson", "Smart Watch", "2025-04-27", "$89.99", "success", "Completed")
            + OrderRow("user-6.jpg", "#ORD-1004", "Olivia Brown", "Gaming Mouse", "2025-04-26", "$24.99", "danger", "Cancelled")
            + OrderRow("user-5.jpg", "#ORD-1005", "Noah Smith", "Fitness Tracker Band", "2025-04-25", "$34.95", "success", "Completed");

        // The two table cards are col-xxl-6, so they sit side by side at xxl width and stack below
        // it.
        return "<div class=\"row\">"
            + TableCard("Product Inventory", "ecommerce-add-product", "Add Product", products, "products")
            + TableCard("Recent Orders", "javascript:void(0);", "Add Order", orders, "orders")
            + "</div>";
    }

    /// <summary>
    /// Every table card asks for five rows per page through data-table-rows-per-page. The
    /// paginationName argument only fills the data-table-pagination-info attribute. The rows
    /// argument goes into the tbody as it is, with no header row.
    /// </summary>
    private static string TableCard(string title, string addHref, string addText, string rows, string paginationName) =>
        $"""
        <div class="col-xxl-6"><div data-table data-table-rows-per-page="5" class="card"><div class="card-header justify-content-between align-items-center border-dashed"><h4 class="card-title mb-0">{title}</h4>
        <div class="d-flex gap-2"><a href="{addHref}" class="btn btn-sm btn-soft-secondary"><i class="ti ti-plus me-1"></i> {addText}
        </a>
        <a href="javascript:void(0);" class="btn btn-sm btn-primary"><i class="ti ti-file-export me-1"></i> Export CSV
        </a></div></div>
        <div class="card-body p-0"><div class="table-responsive"><table class="table table-centered table-custom table-sm table-nowrap table-hover mb-0"><tbody>{rows}</tbody></table></div></div>
        <div class="card-footer border-0"><div class="align-items-center justify-content-between row text-center text-sm-start"><div class="col-sm"><div data-table-pagination-info="{paginationName}"></div></div>
        <div class="col-sm-auto mt-3 mt-sm-0"><div data-table-pagination></div></div></div></div></div></div>
        """;

    /// <summary>
    /// Image names are joined onto a fixed products folder path. The last cell comes from RowMenu
    /// with product actions.
    /// </summary>
    private static string ProductRow(string image, string name, string category, string stock, string price, int filledStars, bool halfStar, string reviews, string statusColor, string status) =>
        $"""
        <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/products/{image}" alt class="avatar-sm rounded-circle me-2">
        <div><h5 class="fs-base my-1"><a href="ecommerce-product-details" class="text-body">{name}</a></h5>
        <span class="text-muted fs-xs">{category}</span></div></div></td>
        <td><span class="text-muted fs-xs">Stock</span>
        <h5 class="fs-base mt-1 fw-normal">{stock} units</h5></td>
        <td><span class="text-muted fs-xs">Price</span>
        <h5 class="fs-base mt-1 fw-normal">{price}</h5></td>
        <td><span class="text-muted fs-xs">Ratings</span>
        <h5 class="fs-base mt-1 fw-normal"><span class="text-warning">{Stars(filledStars, halfStar)}</span>
        <span class="ms-1"><a href="ecommerce-reviews" class="link-reset fw-semibold">({reviews})</a></span></h5></td>
        <td><span class="text-muted fs-xs">Status</span>
        <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-{statusColor}"></i> {status}</h5></td>
        {RowMenu("Edit Product", "Remove")}</tr>
        """;

    /// <summary>
    /// Builds exactly five star spans joined by newlines. Indexes below filled are full, the index
    /// equal to filled is half when half is true, and the rest are empty. For example filled 4 with
    /// half true gives four full stars and one half star, and filled 3 with half false gives three
    /// full and two empty. With filled 5 or more the half flag has no effect, because no index
    /// equals filled.
    /// </summary>
    private static string Stars(int filled, bool half) =>
        string.Join("\n", Enumerable.Range(0, 5).Select(i =>
            i < filled ? "<span class=\"ti ti-star-filled\"></span>"
            : half && i == filled ? "<span class=\"ti ti-star-half-filled\"></span>"
            : "<span class=\"ti ti-star\"></span>"));

    /// <summary>
    /// Has the same five-cell layout as ProductRow, with a users image folder and order fields. It
    /// ends with the RowMenu cell holding the order actions.
    /// </summary>
    private static string OrderRow(string image, string orderNumber, string customer, string product, string date, string amount, string statusColor, string status) =>
        $"""
        <tr><td><div class="d-flex align-items-center"><img src="/base/inspinia-blazor/images/users/{image}" alt class="avatar-sm rounded-circle me-2">
        <div><h5 class="fs-base my-1"><a href="ecommerce-order-details" class="text-body">{orderNumber}</a></h5>
        <span class="text-muted fs-xs">{customer}</span></div></div></td>
        <td><span class="text-muted fs-xs">Product</span>
        <h5 class="fs-base mt-1 fw-normal">{product}</h5></td>
        <td><span class="text-muted fs-xs">Date</span>
        <h5 class="fs-base mt-1 fw-normal">{date}</h5></td>
        <td><span class="text-muted fs-xs">Amount</span>
        <h5 class="fs-base mt-1 fw-normal">{amount}</h5></td>
        <td><span class="text-muted fs-xs">Status</span>
        <h5 class="fs-base mt-1 fw-normal"><i class="ti ti-circle-filled fs-xs text-{statusColor}"></i> {status}</h5></td>
        {RowMenu("View Details", "Cancel Order")}</tr>
        """;

    /// <summary>
    /// Gives the final narrow cell shared by product and order rows: a dropdown toggle with two
    /// menu items whose links all point to "#".
    /// </summary>
    private static string RowMenu(string firstAction, string secondAction) =>
        $"""
        <td style="width: 30px;"><div class="dropdown"><a href="#" class="dropdown-toggle text-muted drop-arrow-none card-drop p-0" data-bs-toggle="dropdown"><i class="ti ti-dots-vertical fs-lg"></i></a>
        <div class="dropdown-menu dropdown-menu-end"><a href="#" class="dropdown-item">{firstAction}</a>
        <a href="#" class="dropdown-item">{secondAction}</a></div></div></td>
        """;

    private static string TransactionsWorldwide()
    {
        // Each transaction row takes a number, an order label, a date and time, an amount, a badge
        // colour with a status word, a card image file and the last digits shown after a fixed
        // mask.
        var rows = TransactionRow("#TR-3468", "#ORD-1003 - Smart Watch", "27 Apr 2025", "02:15 PM", "$89.99", "success", "Paid", "mastercard.svg", "1123")
            + TransactionRow("#TR-3469", "#ORD-1004 - Gaming Mouse", "26 Apr 2025", "09:42 AM", "$24.99", "danger", "Failed", "visa.svg", "3490")
            + TransactionRow("#TR-3470", "#ORD-1005 - Fitness Tracker Band", "25 Apr 2025", "11:10 AM", "$34.95", "success", "Paid", "american-express.svg", "8765")
            + TransactionRow("#TR-3471", "#ORD-1006 - Wireless Keyboard", "24 Apr 2025", "08:58 PM", "$59.00", "warning", "Pending", "mastercard.svg", "5566")
            + TransactionRow("#TR-3472", "#ORD-1007 - Portable Charger", "23 Apr 2025", "05:37 PM", "$45.80", "success", "Paid", "visa.svg", "9012");

        // The table and the empty map_1 container each take half the width at xl and stack below
        // it. The map div has a fixed 297px height.
        return $"""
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
            <tbody>{rows}</tbody></table></div>
            <div class="text-center mt-3"><a href="#!" class="link-reset text-decoration-underline fw-semibold link-offset-3">
            View All Transactions <i class="ti ti-send-2"></i></a></div></div>
            <div class="col-xl-6"><div id="map_1" class="w-100 mt-4 mt-xl-0" style="height: 297px"></div></div></div></div></div></div></div>
            """;
    }

    /// <summary>
    /// The badge argument becomes a badge-soft-{badge} class suffix, so it must be a colour name
    /// that the stylesheet defines, such as success, danger or warning.
    /// </summary>
    private static string TransactionRow(string number, string order, string date, string time, string amount, string badge, string state, string cardImage, string lastDigits) =>
        $"""
        <tr><td><a href="#!" class="link-reset fw-semibold">{number}</a></td>
        <td>{order}</td>
        <td>{date} <small class="text-muted">{time}</small></td>
        <td class="fw-semibold">{amount}</td>
        <td><span class="badge badge-soft-{badge} fs-xxs"><i class="ti ti-point-filled"></i> {state}</span></td>
        <td><img src="/base/inspinia-blazor/images/cards/{cardImage}" alt class="me-2" height="28"> xxxx {lastDigits}
        </td></tr>
        """;

    /// <summary>
    /// Derives from RenderModeAttribute, so applying it to NoIcons sets the component's render mode
    /// to the value of Mode.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the built-in interactive server mode, which keeps a live circuit and runs
        /// after-render callbacks and JavaScript interop.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
