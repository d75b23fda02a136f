/*
 * Renders a server-interactive order list page from hard-coded data and then starts client-side
 * table behavior through JavaScript interop. BuildRenderTree lays out the page shell with the
 * render-tree API: top bar, side navigation, breadcrumb, filter controls, footer and customizer.
 * The stat cards and the order table are built as raw HTML strings from the static Stats and Rows
 * arrays and added as markup. After the first render, OnAfterRenderAsync imports a script module
 * and calls three global functions by name, so the elements they may look for already exist.
 */
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce;
    
    /// <summary>
    /// Each tuple becomes one stat card in BuildStatsMarkup; Count and Change are display strings
    /// shown verbatim, not computed numbers.
    /// </summary>
    [Route("/blazor/apps/ecommerce/orders")]
    [Orders.__PrivateComponentRenderMode]
    public class Orders: ComponentBase
    {
        private const string ImageRoot = "/base/inspinia-blazor/images/";
        private const string SelectClass = "form-select form-control my-1 my-md-0";
        private const string DetailsUrl = "/blazor/apps/ecommerce/order-details";

        /// <summary>
        /// All ten rows are emitted in array order by BuildTableMarkup; the values are display text
        /// and are interpolated unchanged into the HTML.
        /// </summary>
        private static readonly (string Color, string Icon, string Count, string Label, string Change)[] Stats =
        {
            ("success", "ti-check", "1,240", "Completed Orders", "+3.34%"),
            ("warning", "ti-alarm-snooze", "320", "Pending Orders", "-1.12%"),
            ("danger", "ti-x", "87", "Canceled Orders", "-0.75%"),
            ("info", "ti-shopping-cart", "540", "New Orders", "+4.22%"),
            ("primary", "ti-refresh", "120", "Returned Orders", "+0.56%"),
        };

        private static readonly OrderRow[] Rows =
        {
            new("#WB20100", "9 May, 2025", "10:10 AM", "avatar-2", "user-2.jpg", "Mason Carter", "mason.carter@shopmail.com", "$129.45", "success", "Paid", "success", "Delivered", "visa.svg", "xxxx 7832"),
            new("#WB20101", "7 May, 2025", "11:45 AM", "avatar-9", "user-9.jpg", "Ava Martin", "ava.martin@marketplace.com", "$87.00", "warning", "Pending", "warning", "Processing", "mastercard.svg", "xxxx 5487"),
            new("#WB20102", "26 Apr, 2025", "1:20 PM", "avatar-1", "user-1.jpg", "Noah Wilson", "noah.wilson@ecomsite.com", "$59.90", "danger", "Failed", "danger", "Cancelled", "paypal.svg", "xxx@email.com"),
            new("#WB20103", "27 Apr, 2025", "3:30 PM", "avatar-10", "user-10.jpg", "Isabella Moore", "isabella.moore@onlineshop.com", "$215.20", "success", "Paid", "info", "Shipped", "stripe.svg", "xxxx 9901"),
            new("#WB20104", "28 Apr, 2025", "9:55 AM", "avatar-11", "user-5.jpg", "Lucas Bennett", "lucas.bennett@shopzone.com", "$345.75", "success", "Paid", "success", "Delivered", "american-express.svg", "xxxx 4678"),
            new("#WB30100", "20 Apr, 2025", "2:30 PM", "avatar-3", "user-3.jpg", "Emma Johnson", "emma.johnson@storemail.com", "$199.99", "success", "Paid", "success", "Delivered", "discover-card.svg", "xxxx 1234"),
            new("#WB30101", "21 Apr, 2025", "9:15 AM", "avatar-4", "user-4.jpg", "Liam Thompson", "liam.thompson@buynow.com", "$75.50", "warning", "Pending", "warning", "Processing", "unionpay.svg", "xxxx 9876"),
            new("#WB30102", "22 Apr, 2025", "4:45 PM", "avatar-5", "user-5.jpg", "Sophia Davis", "sophia.davis@shopsite.com", "$45.25", "danger", "Failed", "danger", "Cancelled", "payoneer.svg", "xxx@email.com"),
            new("#WB30103", "10 May, 2025", "11:00 AM", "avatar-6", "user-6.jpg", "Oliver Brown", "oliver.brown@webstore.com", "$299.00", "success", "Paid", "info", "Shipped", "google-wallet.svg", "xxx@google"),
            new("#WB30104", "24 Apr, 2025", "8:20 AM", "avatar-7", "user-7.jpg", "Charlotte Lee", "charlotte.lee@marketzone.com", "$420.80", "success", "Paid", "success", "Delivered", "bhim.svg", "xxxx@upi"),
        };

        /// <summary>
        /// Holds the module reference returned by the first-render import; it stays unset until
        /// OnAfterRenderAsync has run once.
        /// </summary>
        private IJSObjectReference _module0 = default!;
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Sequence numbers are fixed literals so the diff can match frames between renders; helper
        /// calls below use regions to get their own numbering.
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
            builder.AddComponentParameter(10, "Title", "Orders");
            builder.CloseComponent();

            builder.AddMarkupContent(11, BuildStatsMarkup());

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col-12");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card");
            // The single-argument overload adds the attribute with a boolean true value, so it
            // renders as a bare attribute with no value.
            builder.AddAttribute(18, "data-table");
            builder.AddAttribute(19, "data-table-rows-per-page", "8");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card-header border-light justify-content-between");
            builder.AddMarkupContent(22,
                "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input class=\"form-control\" data-table-search placeholder=\"Search order...\" type=\"search\">" +
                "<i class=\"ti ti-search app-search-icon text-muted\"></i></div>" +
                "<button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button></div>");

            // Holds the label, three filter selects and the rows-per-page select; it closes at the
            // third CloseElement after the rows-per-page loop.
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "d-flex align-items-center gap-2");
            builder.AddMarkupContent(25, "<span class=\"me-2 fw-semibold\">Filter By:</span>");
            AddFilter(builder, 26, "data-table-filter", "payment-status", "Payment Status",
                new[] { "Paid", "Pending", "Failed", "Refunded" }, "ti-credit-card");
            AddFilter(builder, 27, "data-table-filter", "order-status", "Delivery Status",
                new[] { "Processing", "Shipped", "Delivered", "Cancelled" }, "ti-truck");
            // Uses a different attribute name than the two filters above; its value "date" matches
            // the data-column on the Date header in BuildTableMarkup.
            AddFilter(builder, 28, "data-table-range-filter", "date", "Date Range",
                new[] { "Today", "Last 7 Days", "Last 30 Days", "This Year" }, "ti-calendar");

            builder.OpenElement(29, "div");
            builder.OpenElement(30, "select");
            builder.AddAttribute(31, "class", SelectClass);
            builder.AddAttribute(32, "data-table-set-rows-per-page");
            // The region gives the loop its own sequence space, so every option can reuse 0, 1 and
            // 2 without clashing with the outer numbers.
            builder.OpenRegion(33);
            foreach (var size in new[] { "5", "10", "15", "20" })
            {
                AddOption(builder, 0, size, size);
            }
            builder.CloseRegion();
            // The three closes end, in order, the select, its wrapper div and the d-flex group
            // opened at sequence 23.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(34,
                "<div class=\"d-flex gap-1\"><a class=\"btn btn-danger ms-1\" href=\"/blazor/apps/ecommerce/order-add\"><i class=\"ti ti-plus fs-sm me-2\"></i> Add Order </a></div>");
            // Closes the card header opened at sequence 20.
            builder.CloseElement();

            builder.AddMarkupContent(35, BuildTableMarkup());
            builder.AddMarkupContent(36,
                "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\">" +
                "<div data-table-pagination-info=\"orders\"></div> <div data-table-pagination></div></div></div>");
            // Closes card, col-12, row and container-fluid in that order; content-page and wrapper
            // stay open so the Footer lands inside content-page.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Footer>(37);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Added after the wrapper closes, so the customizer is a sibling of the wrapper rather
            // than part of the page content.
            builder.OpenComponent<Customizer>(38);
            builder.CloseComponent();
        }

        /// <summary>
        /// Wraps the whole select in a region keyed by the caller's sequence, so several filters
        /// can share the same inner numbers. Inside, the "All" option takes 5 to 7, each listed
        /// value reuses 8 to 10, and the icon markup uses 11. For example, the payment filter
        /// yields an option with value "All" and text "Payment Status", then Paid, Pending, Failed
        /// and Refunded.
        /// </summary>
        private static void AddFilter(RenderTreeBuilder builder, int sequence, string filterAttribute, string filterValue, string allText, string[] values, string icon)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "app-search");
            builder.OpenElement(2, "select");
            builder.AddAttribute(3, "class", SelectClass);
            // filterAttribute is the attribute name and filterValue its value, e.g.
            // data-table-filter="payment-status"; the value matches a data-column on a table
            // header.
            builder.AddAttribute(4, filterAttribute, filterValue);
            AddOption(builder, 5, "All", allText);
            foreach (var value in values)
            {
                AddOption(builder, 8, value, value);
            }
            builder.CloseElement();
            // icon is inserted into raw markup, so it must be a plain class name.
            builder.AddMarkupContent(11, $"<i class=\"ti {icon} app-search-icon text-muted\"></i>");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Uses three consecutive sequence numbers starting at the one given, so callers must leave
        /// a gap of at least three between calls.
        /// </summary>
        private static void AddOption(RenderTreeBuilder builder, int sequence, string value, string text)
        {
            builder.OpenElement(sequence, "option");
            builder.AddAttribute(sequence + 1, "value", value);
            // AddContent renders the string as text, unlike the AddMarkupContent calls that insert
            // raw HTML.
            builder.AddContent(sequence + 2, text);
            builder.CloseElement();
        }

        /// <summary>
        /// Returns a single HTML string; with the five Stats entries the Bootstrap classes put all
        /// five cards in one row at xxl width, three per row from md, and one per row below that.
        /// </summary>
        private static string BuildStatsMarkup()
        {
            var markup = new StringBuilder();
            markup.Append("<div class=\"row row-cols-xxl-5 row-cols-md-3 row-cols-1 align-items-center g-1\">");
            foreach (var stat in Stats)
            {
                markup.Append("<div class=\"col\"><div class=\"card mb-1\"><div class=\"card-body\"><div class=\"d-flex align-items-center gap-2 mb-3\">")
                    .Append($"<div class=\"avatar-md flex-shrink-0\"><span class=\"avatar-title text-bg-{stat.Color} rounded-circle fs-22\"><i class=\"ti {stat.Icon}\"></i></span></div>")
                    .Append($" <h3 class=\"mb-0\">{stat.Count}</h3></div>")
                    .Append($" <p class=\"mb-0\"> {stat.Label} <span class=\"float-end badge badge-soft-{stat.Color}\">{stat.Change}</span></p>")
                    .Append("</div></div></div> ");
            }
            markup.Append("</div>");
            return markup.ToString();
        }

        /// <summary>
        /// Builds the header once, then one tr per Rows entry, and closes tbody and table at the
        /// end. Headers carrying data-column use the same names as the filter values in
        /// BuildRenderTree, date, payment-status and order-status, so renaming one side breaks the
        /// match.
        /// </summary>
        private static string BuildTableMarkup()
        {
            var markup = new StringBuilder();
            markup.Append("<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\">")
                .Append("<thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">")
                .Append("<th class=\"ps-3\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all type=\"checkbox\" value=\"option\"></th>")
                .Append("<th data-table-sort>Order ID</th>")
                .Append("<th data-column=\"date\" data-table-sort>Date</th>")
                .Append("<th data-table-sort=\"customer\">Customer</th>")
                .Append("<th data-table-sort>Amount</th>")
                .Append("<th data-column=\"payment-status\" data-table-sort>Payment Status</th>")
                .Append("<th data-column=\"order-status\" data-table-sort>Order Status</th>")
                .Append("<th>Payment Method</th>")
                .Append("<th class=\"text-center\" style=\"width: 1%\">Actions</th></tr></thead><tbody>");

            foreach (var row in Rows)
            {
                // Row checkboxes use product-item-check and no data-table-select-all, which only
                // the header checkbox carries.
                markup.Append("<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>")
                    .Append($"<td><h5 class=\"fs-sm mb-0 fw-medium\"><a class=\"link-reset\" href=\"{DetailsUrl}\">{row.Id}</a></h5></td>")
                    .Append($"<td>{row.Date} <small class=\"text-muted\">{row.Time}</small></td>")
                    .Append("<td><div class=\"d-flex justify-content-start align-items-center gap-2\">")
                    .Append($"<div class=\"avatar avatar-sm\"><img alt=\"{row.AvatarAlt}\" class=\"img-fluid rounded-circle\" src=\"{ImageRoot}users/{row.AvatarImage}\"></div>")
                    .Append($" <div><h5 class=\"text-nowrap fs-base mb-0 lh-base\" data-sort=\"customer\"> {row.Customer}</h5>")
                    .Append($" <p class=\"text-muted fs-xs mb-0\">{row.Email}</p></div></div></td>")
                    .Append($"<td>{row.Amount}</td>")
                    .Append($"<td class=\"text-{row.PaymentColor} fw-semibold\"><i class=\"ti ti-circle-filled fs-sm\"></i> {row.Payment}</td>")
                    .Append($"<td><span class=\"badge badge-soft-{row.StatusColor} fs-xxs\">{row.Status}</span></td>")
                    .Append($"<td><img alt class=\"me-2\" height=\"28\" src=\"{ImageRoot}cards/{row.CardImage}\"> {row.CardText}</td>")
                    .Append("<td><div class=\"d-flex justify-content-center gap-1\">")
                    .Append($"<a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"{DetailsUrl}\"><i class=\"ti ti-eye fs-lg\"></i></a>")
                    .Append(" <a class=\"btn btn-light btn-icon btn-sm rounded-circle\" href=\"#\"><i class=\"ti ti-edit fs-lg\"></i></a>")
                    .Append(" <a class=\"btn btn-light btn-icon btn-sm rounded-circle\" data-table-delete-row href=\"#\"><i class=\"ti ti-trash fs-lg\"></i></a>")
                    .Append("</div></td></tr>");
            }

            markup.Append("</tbody></table></div>");
            return markup.ToString();
        }

        /// <summary>
        /// Runs the interop only once; later renders skip it, so re-rendering this component does
        /// not import or call the script again.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The import is awaited before the three calls; they are invoked on the global
                // runtime by name, not on the returned module.
                _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Positional record whose fourteen fields are read only by BuildTableMarkup; the color
        /// fields become Bootstrap class suffixes such as text-success or badge-soft-info.
        /// </summary>
        private sealed record OrderRow(
            string Id,
            string Date,
            string Time,
            string AvatarAlt,
            string AvatarImage,
            string Customer,
            string Email,
            string Amount,
            string PaymentColor,
            string Payment,
            string StatusColor,
            string Status,
            string CardImage,
            string CardText);

        /// <summary>
        /// Applied to Orders above, this makes the component render in InteractiveServer mode,
        /// which lets OnAfterRenderAsync and JS interop run over the server connection.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute: RenderModeAttribute
        {
            private static IComponentRenderMode ModeImpl { get; } = RenderMode.InteractiveServer;
            public override IComponentRenderMode Mode => ModeImpl;
        }
    }
