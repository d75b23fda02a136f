/*
 * Renders an ecommerce orders page on the server, with a breadcrumb, five summary cards, and a
 * card that holds search, filter selects and an orders table. All of it is built from constant
 * markup and two static sample arrays. BuildRenderTree drives the layout and hands the filter
 * dropdowns to AddFilter. The cards and the table come from string builders that return raw HTML,
 * and BuildRowMarkup fills each order row, using PaymentColor and OrderColor to pick badge
 * classes. The only instance state is the injected JS runtime and the module reference set in
 * OnAfterRenderAsync, which loads the table script once, after the first render, so the markup is
 * already in the page.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce;

[Route("/blazor/templates/ecommerce-orders")]
[InteractiveServerRenderMode]
public class Orders : ComponentBase
{
    /// <summary>
    /// Nullable, so rendering never depends on it; when it is null, OnAfterRenderAsync skips all
    /// script loading.
    /// </summary>
    [Inject] private IJSRuntime? JsRuntime { get; set; }
    /// <summary>
    /// Assigned once on first render from the dynamic import; nothing else in the component sets
    /// it.
    /// </summary>
    private IJSObjectReference? _module;

    private const string SearchMarkup =
        """
        <div class="d-flex gap-2">
            <div class="app-search">
                <input data-table-search type="search" class="form-control" placeholder="Search order...">
                <i data-lucide="search" class="app-search-icon text-muted"></i>
            </div>
            <button data-table-delete-selected class="btn btn-danger d-none">Delete</button>
        </div>
        """;

    private const string AddOrderMarkup =
        """
        <div class="d-flex gap-1">
            <a href="#!" class="btn btn-danger ms-1"><i data-lucide="plus" class="fs-sm me-2"></i> Add Order</a>
        </div>
        """;

    /// <summary>
    /// The data-column keys date, payment-status and order-status are the same keys the filter
    /// selects carry. The customer sort key matches the data-sort attribute on each row's customer
    /// heading.
    /// </summary>
    private const string TableHeadMarkup =
        """
        <thead class="bg-light align-middle bg-opacity-25 thead-sm">
            <tr class="text-uppercase fs-xxs">
                <th class="ps-3" style="width: 1%;"><input data-table-select-all class="form-check-input form-check-input-light fs-14 mt-0" type="checkbox" value="option"></th>
                <th data-table-sort>Order ID</th>
                <th data-table-sort data-column="date">Date</th>
                <th data-table-sort="customer">Customer</th>
                <th data-table-sort>Amount</th>
                <th data-table-sort data-column="payment-status">Payment Status</th>
                <th data-table-sort data-column="order-status">Order Status</th>
                <th>Payment Method</th>
                <th class="text-center" style="width: 1%;">Actions</th>
            </tr>
        </thead>
        """;

    /// <summary>
    /// Every row gets this same block, so all rows have identical action links; only the delete
    /// link carries a data-table-delete-row marker.
    /// </summary>
    private const string RowActionsMarkup =
        """
        <td>
            <div class="d-flex justify-content-center gap-1">
                <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                <a href="#" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
            </div>
        </td>
        """;

    private const string FooterMarkup =
        """
        <div class="card-footer border-0">
            <div class="d-flex justify-content-between align-items-center">
                <div data-table-pagination-info="orders"></div>
                <div data-table-pagination></div>
            </div>
        </div>
        """;

    /// <summary>
    /// Display-only figures: Value and Change are preformatted strings, so nothing here is computed
    /// or summed from SampleOrders.
    /// </summary>
    private static readonly OrderStat[] OrderStats =
    {
        new("success", "ti-check", "1,240", "Completed Orders", "+3.34%"),
        new("warning", "ti-hourglass", "320", "Pending Orders", "-1.12%"),
        new("danger", "ti-x", "87", "Canceled Orders", "-0.75%"),
        new("info", "ti-shopping-cart", "540", "New Orders", "+4.22%"),
        new("primary", "ti-repeat", "120", "Returned Orders", "+0.56%")
    };

    /// <summary>
    /// Rendered in array order, with positional fields following OrderRow. PaymentStatus and
    /// OrderStatus must use the exact casing PaymentColor and OrderColor match, or the row falls
    /// back to danger styling.
    /// </summary>
    private static readonly OrderRow[] SampleOrders =
    {
        new("#WB20100", "9 May, 2025", "10:10 AM", "user-2", "avatar-2", "Mason Carter", "mason.carter@shopmail.example", "$129.45", "Paid", "Delivered", "visa", "xxxx 7832"),
        new("#WB20101", "7 May, 2025", "11:45 AM", "user-9", "avatar-9", "Ava Martin", "ava.martin@marketplace.example", "$87.00", "Pending", "Processing", "mastercard", "xxxx 5487"),
        new("#WB20102", "26 Apr, 2025", "1:20 PM", "user-1", "avatar-1", "Noah Wilson", "noah.wilson@ecomsite.example", "$59.90", "Failed", "Cancelled", "paypal", "xxx@email.example"),
        new("#WB20103", "27 Apr, 2025", "3:30 PM", "user-10", "avatar-10", "Isabella Moore", "isabella.moore@onlineshop.example", "$215.20", "Paid", "Shipped", "stripe", "xxxx 9901"),
        new("#WB20104", "28 Apr, 2025", "9:55 AM", "user-5", "avatar-11", "Lucas Bennett", "lucas.bennett@shopzone.example", "$345.75", "Paid", "Delivered", "american-express", "xxxx 4678"),
        new("#WB30100", "20 Apr, 2025", "2:30 PM", "user-3", "avatar-3", "Emma Johnson", "emma.johnson@storemail.example", "$199.99", "Paid", "Delivered", "discover-card", "xxxx 1234"),
        new("#WB30101", "21 Apr, 2025", "9:15 AM", "user-4", "avatar-4", "Liam Thompson", "liam.thompson@buynow.example", "$75.50", "Pending", "Processing", "unionpay", "xxxx 9876"),
        new("#WB30102", "22 Apr, 2025", "4:45 PM", "user-5", "avatar-5", "Sophia Davis", "sophia.davis@shopsite.example", "$45.25", "Failed", "Cancelled", "payoneer", "xxx@email.example"),
        new("#WB30103", "10 May, 2025", "11:00 AM", "user-6", "avatar-6", "Oliver Brown", "oliver.brown@webstore.example", "$299.00", "Paid", "Shipped", "google-wallet", "xxx@google"),
        new("#WB30104", "24 Apr, 2025", "8:20 AM", "user-7", "avatar-7", "Charlotte Lee", "charlotte.lee@marketzone.example", "$420.80", "Paid", "Delivered", "bhim", "xxxx@upi")
    };

    /// <summary>
    /// Sequence numbers are fixed literals rising from 0 to 26 so the diff can match frames across
    /// renders. Each Open pairs with a Close, and the four closes at the end unwind card, col-12,
    /// row and container in that order.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Orders");
        builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
        builder.CloseComponent();

        // Markup content goes in as-is, so the stats block, and later the whole table, each become
        // a single frame rather than a tree of elements.
        builder.AddMarkupContent(5, BuildStatsMarkup());

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-12");
        builder.OpenElement(10, "div");
        // Added without a value, which Blazor renders as a bare attribute.
        builder.AddAttribute(11, "data-table");
        builder.AddAttribute(12, "data-table-rows-per-page", "8");
        builder.AddAttribute(13, "class", "card");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card-header border-light justify-content-between");
        builder.AddMarkupContent(16, SearchMarkup);

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "d-flex align-items-center gap-2");
        builder.AddMarkupContent(19, "<span class=\"me-2 fw-semibold\">Filter By:</span>");
        // Each call takes its own outer sequence number; AddFilter opens a region, so its inner
        // sequence numbers can restart at 0 without clashing with these.
        AddFilter(builder, 20, "data-table-filter", "payment-status", "Payment Status", "credit-card",
            "Paid", "Pending", "Failed", "Refunded");
        AddFilter(builder, 21, "data-table-filter", "order-status", "Delivery Status", "truck",
            "Processing", "Shipped", "Delivered", "Cancelled");
        AddFilter(builder, 22, "data-table-range-filter", "date", "Date Range", "calendar",
            "Today", "Last 7 Days", "Last 30 Days", "This Year");
        // Passing null for value, placeholder and icon gives a plain select with a bare
        // data-table-set-rows-per-page attribute, no All option and no icon wrapper class, listing
        // only 5, 10, 15 and 20.
        AddFilter(builder, 23, "data-table-set-rows-per-page", null, null, null,
            "5", "10", "15", "20");
        builder.CloseElement();

        builder.AddMarkupContent(24, AddOrderMarkup);
        builder.CloseElement();

        builder.AddMarkupContent(25, BuildTableMarkup());
        builder.AddMarkupContent(26, FooterMarkup);

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The options render after the optional placeholder; an empty options array leaves a select
    /// holding only the All option, or no options at all when placeholder is also null.
    /// </summary>
    private static void AddFilter(RenderTreeBuilder builder, int sequence, string filterAttribute,
        string? filterValue, string? placeholder, string? icon, params string[] options)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        // The icon controls both this class and the icon element after the select, so the two
        // always appear together.
        if (icon != null)
        {
            builder.AddAttribute(1, "class", "app-search");
        }

        builder.OpenElement(2, "select");
        // With a value, the attribute names the column, e.g. data-table-filter="payment-status";
        // without one it is emitted bare.
        if (filterValue != null)
        {
            builder.AddAttribute(3, filterAttribute, filterValue);
        }
        else
        {
            builder.AddAttribute(3, filterAttribute);
        }
        builder.AddAttribute(4, "class", "form-select form-control my-1 my-md-0");

        if (placeholder != null)
        {
            builder.OpenElement(5, "option");
            // The placeholder option's value is the literal All while its text is the label, e.g.
            // value All displayed as Payment Status.
            builder.AddAttribute(6, "value", "All");
            builder.AddContent(7, placeholder);
            builder.CloseElement();
        }

        // Reusing sequences 8 to 10 on every pass is the usual loop pattern; the region keeps them
        // scoped to this one filter.
        foreach (var option in options)
        {
            builder.OpenElement(8, "option");
            builder.AddAttribute(9, "value", option);
            builder.AddContent(10, option);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (icon != null)
        {
            builder.AddMarkupContent(11, $"<i data-lucide=\"{icon}\" class=\"app-search-icon text-muted\"></i>");
        }
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static string BuildStatsMarkup()
    {
        // One card per OrderStat, joined with no separator. Color feeds both the avatar background
        // and the change badge, so a success stat gets text-bg-success and badge-soft-success.
        var cards = string.Concat(OrderStats.Select(stat =>
            $"""
             <div class="col">
                 <div class="card mb-1">
                     <div class="card-body">
                         <div class="d-flex align-items-center gap-2 mb-3">
                             <div class="avatar-md flex-shrink-0">
                                 <span class="avatar-title text-bg-{stat.Color} rounded-circle fs-22"><i class="ti {stat.Icon}"></i></span>
                             </div>
                             <h3 class="mb-0">{stat.Value}</h3>
                         </div>
                         <p class="mb-0">
                             {stat.Label}
                             <span class="float-end badge badge-soft-{stat.Color}">{stat.Change}</span>
                         </p>
                     </div>
                 </div>
             </div>
             """));

        // Five cards fill one row at xxl width, wrap as three then two at md, and stack one per
        // row below that.
        return $"<div class=\"row row-cols-xxl-5 row-cols-md-3 row-cols-1 align-items-center g-1\">{cards}</div>";
    }

    private static string BuildTableMarkup()
    {
        // A method group over SampleOrders, so the tbody holds exactly one tr per sample entry, in
        // array order.
        var rows = string.Concat(SampleOrders.Select(BuildRowMarkup));

        return "<div class=\"table-responsive\">" +
               "<table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">" +
               TableHeadMarkup +
               $"<tbody>{rows}</tbody>" +
               "</table></div>";
    }

    /// <summary>
    /// Avatar and Card are file stems joined into image paths. The first sample gives
    /// users/user-2.jpg with alt text avatar-2, and cards/visa.svg. Every order ID links to the
    /// same relative ecommerce-order-details target.
    /// </summary>
    private static string BuildRowMarkup(OrderRow order)
    {
        return $"""
            <tr>
                <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                <td><h5 class="fs-sm mb-0 fw-medium"><a href="ecommerce-order-details" class="link-reset">{order.Id}</a></h5></td>
                <td>{order.Date} <small class="text-muted">{order.Time}</small></td>
                <td>
                    <div class="d-flex justify-content-start align-items-center gap-2">
                        <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/{order.Avatar}.jpg" alt="{order.AvatarAlt}" class="img-fluid rounded-circle"></div>
                        <div>
                            <h5 data-sort="customer" class="text-nowrap fs-base mb-0 lh-base">{order.Customer}</h5>
                            <p class="text-muted fs-xs mb-0">{order.Email}</p>
                        </div>
                    </div>
                </td>
                <td>{order.Amount}</td>
                <td class="text-{PaymentColor(order.PaymentStatus)} fw-semibold"><i class="ti ti-point-filled fs-sm"></i> {order.PaymentStatus}</td>
                <td><span class="badge badge-soft-{OrderColor(order.OrderStatus)} fs-xxs">{order.OrderStatus}</span></td>
                <td><img src="/base/inspinia-blazor/images/cards/{order.Card}.svg" alt class="me-2" height="28"> {order.CardText}</td>
                {RowActionsMarkup}
            </tr>
            """;
    }

    /// <summary>
    /// An exact, case-sensitive match: Paid gives success and Pending gives warning, while Failed,
    /// Refunded or any other text falls through to danger.
    /// </summary>
    private static string PaymentColor(string status) => status switch
    {
        "Paid" => "success",
        "Pending" => "warning",
        _ => "danger"
    };

    /// <summary>
    /// Delivered, Processing and Shipped map to success, warning and info; Cancelled and any
    /// unlisted status become danger.
    /// </summary>
    private static string OrderColor(string status) => status switch
    {
        "Delivered" => "success",
        "Processing" => "warning",
        "Shipped" => "info",
        _ => "danger"
    };

    /// <summary>
    /// Runs after the DOM exists, which the table script needs; the firstRender guard stops
    /// re-renders from importing and initialising again.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            if (JsRuntime != null)
            {
                // The import result is kept in _module, but the three calls after it go through
                // JsRuntime as global function names, not module exports, so they depend on those
                // names being defined on the page.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                    "/base/inspinia-blazor/js/templates/custom-table.js");
                // Each call is awaited in turn, so each starts only after the previous one
                // completes; an exception from any of them skips the rest and surfaces from this
                // method.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }

    /// <summary>
    /// Each field goes straight into the stats card template; Color is a class suffix such as
    /// success.
    /// </summary>
    private sealed record OrderStat(string Color, string Icon, string Value, string Label, string Change);

    /// <summary>
    /// One table row. Every field is display text inserted into BuildRowMarkup, and none is parsed
    /// or validated.
    /// </summary>
    private sealed record OrderRow(string Id, string Date, string Time, string Avatar, string AvatarAlt,
        string Customer, string Email, string Amount, string PaymentStatus, string OrderStatus,
        string Card, string CardText);

    /// <summary>
    /// Supplies interactive server rendering as the mode through the RenderModeAttribute base.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
