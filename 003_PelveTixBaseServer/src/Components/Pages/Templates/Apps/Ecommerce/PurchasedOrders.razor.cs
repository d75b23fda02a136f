/*
 * Renders a purchase-orders page: BuildRenderTree emits the layout shell, then a card whose header
 * holds a search box, two status filters and a rows-per-page select, followed by a prebuilt HTML
 * table of sample orders and a pagination footer. The table HTML is built once per type from the
 * static Orders array and reused on every render. No sorting, filtering or paging happens in C#;
 * the markup carries data-table attributes, and after the first render the page imports a
 * JavaScript module and calls global setup functions. The nested attribute makes the page render
 * interactively on the server.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce;

/// <summary>
/// Applying this nested RenderModeAttribute subclass has the same effect as declaring the
/// InteractiveServer render mode on the component.
/// </summary>
[PurchasedOrders.RenderModeInteractiveServer]
[Route("/blazor/apps/ecommerce/purchased-orders")]
public class PurchasedOrders : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    
    /// <summary>
    /// Holds the module reference returned by the dynamic import on first render.
    /// </summary>
    private IJSObjectReference? _module0;

    /// <summary>
    /// Each entry becomes both the value and the visible text of one option in the payment-status
    /// filter, after an "All" option.
    /// </summary>
    private static readonly string[] PaymentStatuses = { "Paid", "Pending", "Unpaid", "Overdue" };

    /// <summary>
    /// Each entry becomes one option in the order-status filter, in this order.
    /// </summary>
    private static readonly string[] OrderStatuses =
    {
        "Completed", "Processing", "Partially Received", "Pending Delivery",
        "Awaiting Delivery", "Awaiting Shipment", "Cancelled", "In Progress"
    };

    /// <summary>
    /// Strings rather than numbers because they are written straight into option values and text.
    /// </summary>
    private static readonly string[] RowsPerPageOptions = { "5", "10", "15", "20" };

    /// <summary>
    /// Arguments are positional and follow the PurchaseOrder parameter order; the badge arguments
    /// are class suffixes, so "success" yields badge-soft-success.
    /// </summary>
    private static readonly PurchaseOrder[] Orders =
    {
        new("PO-2025-0148", "TechVision Supplies", "techvision@email.com", 12, "05 Oct, 2025", "09:15 AM", "10 Oct, 2025", "Expected", "$3,480.00", "success", "Paid", "primary", "Received"),
        new("PO-2025-0149", "Global Stationers", "orders@globalstationers.com", 8, "06 Oct, 2025", "02:45 PM", "12 Oct, 2025", "Expected", "$1,260.00", "warning", "Pending", "info", "Processing"),
        new("PO-2025-0150", "NextGen Components", "support@nextgen.com", 25, "02 Oct, 2025", "11:05 AM", "09 Oct, 2025", "Expected", "$7,920.00", "success", "Paid", "warning", "Partially Received"),
        new("PO-2025-0151", "EcoHome Essentials", "contact@ecohome.com", 5, "04 Oct, 2025", "03:30 PM", "09 Oct, 2025", "Delivered", "$980.00", "danger", "Unpaid", "success", "Completed"),
        new("PO-2025-0152", "BrightLine Textiles", "info@brightline.com", 16, "07 Oct, 2025", "08:20 AM", "14 Oct, 2025", "Expected", "$4,250.00", "success", "Paid", "warning", "Pending Delivery"),
        new("PO-2025-0153", "Urban Office Supplies", "sales@urbanoffice.com", 9, "03 Oct, 2025", "01:10 PM", "07 Oct, 2025", "Delivered", "$2,340.00", "danger", "Overdue", "danger", "Cancelled"),
        new("PO-2025-0154", "Northway Electronics", "contact@northway.com", 14, "08 Oct, 2025", "10:00 AM", "15 Oct, 2025", "Expected", "$5,610.00", "warning", "Pending", "info", "In Progress"),
        new("PO-2025-0155", "Apex Industrial Tools", "sales@apextools.com", 20, "01 Oct, 2025", "04:30 PM", "06 Oct, 2025", "Delivered", "$9,875.00", "success", "Paid", "success", "Completed"),
        new("PO-2025-0156", "GreenLeaf Packaging", "hello@greenleafpack.com", 7, "09 Oct, 2025", "11:50 AM", "15 Oct, 2025", "Expected", "$2,120.00", "warning", "Pending", "secondary", "Awaiting Shipment"),
        new("PO-2025-0157", "BlueSky Furnishings", "orders@bluesky.com", 10, "06 Oct, 2025", "09:40 AM", "11 Oct, 2025", "Expected", "$3,950.00", "success", "Paid", "info", "Awaiting Delivery"),
        new("PO-2025-0158", "PrimeTech Hardware", "info@primetech.com", 18, "05 Oct, 2025", "05:25 PM", "13 Oct, 2025", "Expected", "$6,730.00", "danger", "Overdue", "danger", "Cancelled")
    };

    /// <summary>
    /// The Delete button starts hidden with d-none and has no C# handler; any behaviour comes from
    /// client script via data-table-delete-selected.
    /// </summary>
    private const string SearchMarkup =
        "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input class=\"form-control\" data-table-search placeholder=\"Search...\" type=\"search\">\n" +
        "    <i class=\"ti ti-search app-search-icon text-muted\"></i></div>\n" +
        "    <button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button></div>";

    private const string AddOrderMarkup =
        "<div class=\"d-flex gap-1\"><a class=\"btn btn-danger ms-1\" href=\"#!\"><i class=\"ti ti-plus fs-sm me-2\"></i>\n" +
        "    Add Order\n" +
        "</a></div>";

    /// <summary>
    /// The data-column values here match the filter names passed to AddFilter ("payment-status",
    /// "order-status"), which is how a filter select and its column share a key.
    /// </summary>
    private const string TableHeadMarkup =
        "<thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">" +
        "<th class=\"ps-3\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all id=\"select-all-orders\" type=\"checkbox\"></th>\n" +
        "<th data-table-sort>PO Number</th>\n" +
        "<th data-table-sort>Supplier</th>\n" +
        "<th data-table-sort>Items</th>\n" +
        "<th data-table-sort>Order Date</th>\n" +
        "<th data-table-sort>Delivery Date</th>\n" +
        "<th data-table-sort>Total Amount</th>\n" +
        "<th data-column=\"payment-status\" data-table-sort>Payment Status</th>\n" +
        "<th data-column=\"order-status\" data-table-sort>Order Status</th>\n" +
        "<th class=\"text-center\" style=\"width: 1%\">Actions</th></tr></thead>";

    /// <summary>
    /// Appended once per row, so every row gets identical view, edit and delete links with no
    /// order-specific data.
    /// </summary>
    private const string RowActionsMarkup =
        "<td><div class=\"d-flex justify-content-center gap-1\"><a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"#!\"><i class=\"ti ti-eye fs-lg\"></i></a>\n" +
        "    <a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"#\"><i class=\"ti ti-edit fs-lg\"></i></a>\n" +
        "    <a class=\"btn btn-light btn-icon btn-sm rounded-circle\" data-table-delete-row href=\"#\"><i class=\"ti ti-trash fs-lg\"></i></a></div></td>";

    private const string CardFooterMarkup =
        "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"products\"></div>\n" +
        "    <div data-table-pagination></div></div></div>";

    /// <summary>
    /// Static initializers run in declaration order, so Orders is already filled when this runs; if
    /// this field moved above Orders, BuildTableMarkup would iterate a null array and type
    /// initialization would fail.
    /// </summary>
    private static readonly string TableMarkup = BuildTableMarkup();

    /// <summary>
    /// Sequence numbers are fixed per source position, not per element, so the diffing algorithm
    /// can match frames between renders; they only need to increase within this method.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "wrapper");
        builder.OpenComponent<Topbar>(2);
        builder.CloseComponent();
        builder.OpenComponent<Sidenav>(3);
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "content-page");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(8);
        builder.AddComponentParameter(9, "SubTitle", "Ecommerce");
        builder.AddComponentParameter(10, "Title", "Purchased Orders");
        builder.CloseComponent();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "row");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "col-12");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "card");
        // A valueless data-table attribute marks the card as the root the table script works
        // within.
        builder.AddAttribute(17, "data-table");
        // The default of 10 also appears in RowsPerPageOptions, so the select has a matching
        // option.
        builder.AddAttribute(18, "data-table-rows-per-page", "10");

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "card-header border-light justify-content-between");
        builder.AddMarkupContent(21, SearchMarkup);
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "d-flex align-items-center gap-2 flex-wrap");
        builder.AddMarkupContent(24, "<span class=\"me-2 fw-semibold\">Filter By:</span>");
        // Each filter takes one sequence number; AddFilter opens a region, so the numbers it uses
        // inside do not clash with those here or with the other call.
        AddFilter(builder, 25, "payment-status", "Payment Status", PaymentStatuses, "ti ti-credit-card");
        AddFilter(builder, 26, "order-status", "Order Status", OrderStatuses, "ti ti-truck");

        builder.OpenElement(27, "div");
        builder.OpenElement(28, "select");
        builder.AddAttribute(29, "class", "form-select form-control my-1 my-md-0");
        builder.AddAttribute(30, "data-table-set-rows-per-page");
        // Reusing sequences 31–33 on each pass is allowed because loop iterations are siblings the
        // diff matches by position.
        foreach (var count in RowsPerPageOptions)
        {
            builder.OpenElement(31, "option");
            builder.AddAttribute(32, "value", count);
            builder.AddContent(33, count);
            builder.CloseElement();
        }
        // Closes the select, its wrapper div and the filter row, in that order, leaving the card
        // header open for the Add Order link.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(34, AddOrderMarkup);
        builder.CloseElement();

        // Raw markup is inserted as-is, so the table's rows are not separate render-tree elements
        // and Blazor does not diff them individually.
        builder.AddMarkupContent(35, TableMarkup);
        builder.AddMarkupContent(36, CardFooterMarkup);
        // Closes the card, column, row and container-fluid, leaving content-page open so the
        // Footer sits inside it.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Footer>(37);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Customizer>(38);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits one filter select: a first option with value "All" showing the label, then one option
    /// per value, followed by the icon. With PaymentStatuses this gives five options.
    /// </summary>
    private static void AddFilter(RenderTreeBuilder builder, int sequence, string filter, string label, string[] values, string icon)
    {
        // The region gives the inner sequence numbers 0–11 their own scope, so both calls can
        // reuse them.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "app-search");
        builder.OpenElement(2, "select");
        builder.AddAttribute(3, "class", "form-select form-control my-1 my-md-0");
        builder.AddAttribute(4, "data-table-filter", filter);
        builder.OpenElement(5, "option");
        builder.AddAttribute(6, "value", "All");
        builder.AddContent(7, label);
        builder.CloseElement();
        foreach (var value in values)
        {
            builder.OpenElement(8, "option");
            builder.AddAttribute(9, "value", value);
            builder.AddContent(10, value);
            builder.CloseElement();
        }
        builder.CloseElement();
        // The icon string is interpolated into the class attribute unchanged, so it must be a
        // valid class list such as "ti ti-truck".
        builder.AddMarkupContent(11, $"<i class=\"{icon} app-search-icon text-muted\"></i>");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Concatenates table wrapper, head, one row per order and closing tags into a single string;
    /// runs only once, from the static initializer.
    /// </summary>
    private static string BuildTableMarkup()
    {
        var markup = new StringBuilder();
        markup.Append("<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">");
        markup.Append(TableHeadMarkup);
        markup.Append("\n<tbody>");
        // An empty Orders array would still produce a valid table with an empty tbody.
        foreach (var order in Orders)
        {
            markup.Append("<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 order-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\n");
            markup.Append($"<td><a class=\"fw-semibold link-reset\" href=\"#!\">{order.Number}</a></td>\n");
            markup.Append($"<td><div><h6 class=\"mb-0 fw-medium fs-base\">{order.Supplier}</h6>\n");
            markup.Append($"    <p class=\"text-muted fs-xs mb-0\">{order.Email}</p></div></td>\n");
            // Items is an int, formatted here with the default format, e.g. 12 becomes "12 Items".
            markup.Append($"<td>{order.Items} Items</td>\n");
            markup.Append($"<td>{order.OrderDate} <small class=\"text-muted\">{order.OrderTime}</small></td>\n");
            markup.Append($"<td>{order.DeliveryDate} <small class=\"text-muted\">{order.DeliveryNote}</small></td>\n");
            markup.Append($"<td><h5 class=\"fs-base mb-0 fw-medium\">{order.Total}</h5></td>\n");
            // The badge colour comes from PaymentBadge and the text from PaymentStatus; the two
            // are separate fields, so the record fixes the colour for each status.
            markup.Append($"<td><span class=\"badge badge-label badge-soft-{order.PaymentBadge} fs-xxs\">{order.PaymentStatus}</span></td>\n");
            markup.Append($"<td><span class=\"badge badge-label badge-soft-{order.OrderBadge} fs-xxs\">{order.OrderStatus}</span></td>\n");
            markup.Append(RowActionsMarkup);
            markup.Append("</tr>\n");
        }
        markup.Append("</tbody></table></div>");
        return markup.ToString();
    }
    
    /// <summary>
    /// All JavaScript work waits until after rendering, when the DOM with the data-table attributes
    /// exists; later renders skip it.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The three calls below run only after this awaited import has resolved.
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
            // These are called on the global JS scope through JsRuntime, not on _module0.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Dates, times and totals are preformatted strings, so they are displayed exactly as given and
    /// are not parsed or calculated.
    /// </summary>
    private sealed record PurchaseOrder(
        string Number,
        string Supplier,
        string Email,
        int Items,
        string OrderDate,
        string OrderTime,
        string DeliveryDate,
        string DeliveryNote,
        string Total,
        string PaymentBadge,
        string PaymentStatus,
        string OrderBadge,
        string OrderStatus);

    internal sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Every render of the page uses the server-side interactive mode.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
