/*
 * Renders an ecommerce product list page as a Blazor component that runs in interactive server
 * mode. Most of the HTML is built once as static strings: five stat cards, and a table whose rows
 * come from a fixed sample array. BuildRenderTree joins these strings with a breadcrumb component
 * and four dropdowns made by AddSelect. Search, sort, filter, paging and delete controls are
 * expressed only as data-table attributes in the markup. After the first render, a script module
 * is imported and three global functions are invoked in order.
 */
using Microsoft.AspNetCore.Components; using Microsoft.AspNetCore.Components.Rendering; using Microsoft.AspNetCore.Components.Web; using Microsoft.JSInterop; using System.Linq; using System.Threading.Tasks;
using PelveTix.Base.Server.Components.Layout.Partials;
namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce {
    [Route("/blazor/templates/ecommerce-products")]
    [Products.InteractiveServerRenderMode]
    public class Products : ComponentBase {
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;
        private IJSObjectReference _module = default!;

        /// <summary>
        /// Each tuple's Value becomes the option's value attribute and its Text the visible label.
        /// A null Value makes AddSelect write a value attribute with no content. The category
        /// placeholder instead carries the value "All".
        /// </summary>
        private static readonly (string? Value, string Text)[] CategoryOptions = {
            ("All", "Category"), ("Electronics", "Electronics"), ("Fashion", "Fashion"), ("Home", "Home"), ("Sports", "Sports"), ("Beauty", "Beauty") };
        private static readonly (string? Value, string Text)[] StatusOptions = {
            (null, "Status"), ("Published", "Published"), ("Pending", "Pending"), ("Out of Stock", "Out of Stock") };
        private static readonly (string? Value, string Text)[] PriceOptions = {
            (null, "Price Range"), ("0-50", "$0 - $50"), ("51-150", "$51 - $150"), ("151-500", "$151 - $500"), ("500+", "$500+") };
        /// <summary>
        /// These values only fill the rows-per-page dropdown. The card's initial count is the
        /// separate data-table-rows-per-page attribute set in BuildRenderTree.
        /// </summary>
        private static readonly (string? Value, string Text)[] RowsPerPageOptions = {
            ("5", "5"), ("10", "10"), ("15", "15"), ("20", "20") };

        /// <summary>
        /// Static initializers run in textual order, so this array must stay above TableMarkup,
        /// which reads it. Moved below, it would still be null when TableMarkup is built, and the
        /// type initializer would throw. Array position also picks each row's image: the first
        /// entry gets 1.png, the tenth 10.png.
        /// </summary>
        private static readonly ProductRow[] SampleProducts = {
            new("Wireless Earbuds", "My Furniture", "WB-10245", "Electronics", 56, "$59.99", 124, 5, 87, "success", "Published", "18 Apr, 2025", "12:24 PM"),
            new("Smart LED Desk Lamp", "BrightLite", "SL-89012", "Home & Office", 32, "$39.49", 78, 4, 54, "warning", "Pending", "22 Apr, 2025", "09:45 AM"),
            new("Men's Running Shoes", "ActiveWear Co.", "RS-20450", "Fashion", 120, "$89.00", 231, 5, 142, "success", "Published", "24 Apr, 2025", "03:10 PM"),
            new("Fitness Tracker Watch", "FitPulse", "FT-67123", "Fitness", 78, "$49.95", 198, 4, 89, "success", "Published", "23 Apr, 2025", "10:12 AM"),
            new("Gaming Mouse RGB", "HyperClick", "GM-72109", "Gaming", 120, "$29.99", 243, 3, 102, "success", "Published", "19 Apr, 2025", "05:56 PM"),
            new("Modern Lounge Chair", "UrbanLiving", "FC-31220", "Furniture", 24, "$199.00", 38, 5, 27, "danger", "Out of Stock", "18 Apr, 2025", "11:30 AM"),
            new("Plush Toy Bear", "Softies", "TY-00788", "Toys", 150, "$15.99", 305, 4, 120, "success", "Published", "17 Apr, 2025", "04:21 PM"),
            new("55\" Ultra HD Smart TV", "ViewMaster", "TV-5588", "Electronics", 64, "$499.00", 142, 4, 88, "success", "Published", "25 Apr, 2025", "10:10 AM"),
            new("Apple iMac 24\" M3", "Apple", "IMAC-M3-24", "Computers", 18, "$1,399.00", 29, 5, 16, "warning", "Pending", "24 Apr, 2025", "02:14 PM"),
            new("Smart Watch Pro X2", "FitTech", "SWPX2-GL", "Wearables", 85, "$149.50", 197, 4, 65, "success", "Published", "23 Apr, 2025", "08:00 AM") };

        /// <summary>
        /// Built once per type, not per render. The five cards are joined by newlines inside a
        /// single responsive row.
        /// </summary>
        private static readonly string StatCardsMarkup =
            "<div class=\"row row-cols-xxl-5 row-cols-md-3 row-cols-1 align-items-center g-1\">" +
            StatCard("Total Products", "Products", "primary", "package", "1,240", "+24 New", "Active Listings", "980") + "\n" +
            StatCard("Customer Orders", "Orders", "secondary", "shopping-cart", "8,540", "+120 New", "Total Orders", "105K") + "\n" +
            StatCard("Sales Today", "Sales", "success", "currency-dollar", "$9,860", "+8.2%", "Today's Sales", "$156K") + "\n" +
            StatCard("Customer Count", "Customers", "info", "users", "2,945", "+36 New", "Total Customers", "58,320") + "\n" +
            StatCard("Total Revenue", "Revenue", "warning", "chart-bar", "$1.2M", "+4.5%", "Total Revenue", "$12.8M") +
            "</div>";

        private const string SearchMarkup =
            "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input data-table-search type=\"search\" class=\"form-control\" placeholder=\"Search product name...\">\n" +
            "<i data-lucide=\"search\" class=\"app-search-icon text-muted\"></i></div>\n" +
            "<button data-table-delete-selected class=\"btn btn-danger d-none\">Delete</button></div>";

        private const string ViewButtonsMarkup =
            "<div class=\"d-flex gap-1\"><a href=\"ecommerce-products-grid\" class=\"btn btn-soft-primary btn-icon\"><i data-lucide=\"layout-grid\" class=\"fs-lg\"></i></a>\n" +
            "<a href=\"ecommerce-products\" class=\"btn btn-primary btn-icon\"><i data-lucide=\"list\" class=\"fs-lg\"></i></a>\n" +
            "<a href=\"ecommerce-add-product\" class=\"btn btn-danger ms-1\"><i data-lucide=\"plus\" class=\"fs-sm me-2\"></i> Add Product\n" +
            "</a></div>";

        /// <summary>
        /// Each row is produced by ProductRowMarkup with index + 1 as its image number, and rows
        /// are separated by blank lines. The "product" and "rating" sort keys on these headers
        /// match the data-sort anchors that ProductRowMarkup puts in each row.
        /// </summary>
        private static readonly string TableMarkup =
            "<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\"><thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\">" +
            "<th class=\"ps-3\" style=\"width: 1%;\"><input data-table-select-all class=\"form-check-input form-check-input-light fs-14 mt-0\" type=\"checkbox\" id=\"select-all-products\" value=\"option\"></th>\n" +
            "<th data-table-sort=\"product\">Product</th>\n" +
            "<th>SKU</th>\n" +
            "<th data-table-sort data-column=\"category\">Category</th>\n" +
            "<th data-table-sort>Stock</th>\n" +
            "<th data-table-sort data-column=\"price\">Price</th>\n" +
            "<th data-table-sort>Orders</th>\n" +
            "<th data-table-sort=\"rating\">Rating</th>\n" +
            "<th data-table-sort data-column=\"status\">Status</th>\n" +
            "<th data-table-sort>Published</th>\n" +
            "<th class=\"text-center\" style=\"width: 1%;\">Actions</th></tr></thead>\n" +
            "<tbody>" + string.Join("\n\n", SampleProducts.Select((product, index) => ProductRowMarkup(index + 1, product))) + "</tbody></table></div>";

        private const string FooterMarkup =
            "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"products\"></div>\n" +
            "<div data-table-pagination></div></div></div>";

        /// <summary>
        /// Sequence numbers are fixed literals that increase through the method. Blazor's diff
        /// matches frames by them, so each call site must keep its own constant number. AddSelect
        /// receives 20 to 23 and opens a region, so its inner numbers don't collide with these.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Products");
            builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
            builder.CloseComponent();
            builder.AddMarkupContent(5, StatCardsMarkup);

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col-12");
            builder.OpenElement(10, "div");
            // The name-only overload adds a true-valued boolean attribute, which renders as a bare
            // data-table attribute.
            builder.AddAttribute(11, "data-table");
            builder.AddAttribute(12, "data-table-rows-per-page", "8");
            builder.AddAttribute(13, "class", "card");

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card-header border-light justify-content-between");
            builder.AddMarkupContent(16, SearchMarkup);
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "d-flex align-items-center gap-2");
            builder.AddMarkupContent(19, "<span class=\"me-2 fw-semibold\">Filter By:</span>");
            AddSelect(builder, 20, "app-search", "data-table-filter", "category", "tag", CategoryOptions);
            AddSelect(builder, 21, "app-search", "data-table-filter", "status", "box", StatusOptions);
            AddSelect(builder, 22, "app-search", "data-table-range-filter", "price", "dollar-sign", PriceOptions);
            // Passing null for the wrapper class, filter value and icon gives a plain div, a bare
            // data-table-set-rows-per-page attribute and no icon.
            AddSelect(builder, 23, null, "data-table-set-rows-per-page", null, null, RowsPerPageOptions);
            builder.CloseElement();
            builder.AddMarkupContent(24, ViewButtonsMarkup);
            // Closes the card-header div. The filter div opened at sequence 17 was closed just
            // above.
            builder.CloseElement();

            builder.AddMarkupContent(25, TableMarkup);
            builder.AddMarkupContent(26, FooterMarkup);
            // These four calls close, in order, the card, the col-12 div, the row and the
            // container-fluid div opened at sequence 0.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Runs only on the first render. Each call is awaited, so the import finishes before the
        /// three functions run, and they run in the order listed. The global functions are invoked
        /// through JsRuntime, not through the imported module reference.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender) { if (firstRender) {
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
                await JsRuntime.InvokeVoidAsync("loadCustomTable"); await JsRuntime.InvokeVoidAsync("loadConfig"); await JsRuntime.InvokeVoidAsync("loadApps"); } }

        /// <summary>
        /// OpenRegion starts a fresh sequence space, so numbers 0 to 10 here are local. Inside the
        /// loop, every option reuses 6 to 9, which Blazor allows. For example, the status call
        /// yields a div with class app-search, holding a select with data-table-filter="status" and
        /// four options, followed by a lucide "box" icon.
        /// </summary>
        private static void AddSelect(RenderTreeBuilder builder, int sequence, string? wrapperClass, string filterAttribute, string? filterValue, string? icon, (string? Value, string Text)[] options) {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            if (wrapperClass != null) builder.AddAttribute(1, "class", wrapperClass);
            builder.OpenElement(2, "select");
            // A null filterValue adds the attribute as a bare boolean. The two branches use
            // different sequence numbers (3 and 4) because they emit different frames.
            if (filterValue != null) builder.AddAttribute(3, filterAttribute, filterValue); else builder.AddAttribute(4, filterAttribute);
            builder.AddAttribute(5, "class", "form-select form-control my-1 my-md-0");
            foreach (var option in options) {
                builder.OpenElement(6, "option");
                // As with the filter attribute, a null Value adds a bare value attribute, and each
                // branch has its own sequence number.
                if (option.Value != null) builder.AddAttribute(7, "value", option.Value); else builder.AddAttribute(8, "value");
                // AddContent emits the label as a text node, so Blazor encodes it. The option
                // labels are not injected as raw markup.
                builder.AddContent(9, option.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            if (icon != null) builder.AddMarkupContent(10, $"<i data-lucide=\"{icon}\" class=\"app-search-icon text-muted\"></i>");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Arguments are interpolated as-is, so they must already be valid HTML text. The color
        /// argument is reused in three places: text-bg-{color}, badge-soft-{color} and
        /// text-{color}. For example, color "primary" with icon "package" gives text-bg-primary and
        /// the ti ti-package icon.
        /// </summary>
        private static string StatCard(string title, string heading, string color, string icon, string value, string badge, string label, string total) =>
            "<div class=\"col\"><div class=\"card mb-1\"><div class=\"card-body\"><a href=\"#!\" class=\"text-muted float-end mt-n1 fs-xl\"><i class=\"ti ti-external-link\"></i></a>\n" +
            $"<h5 title=\"{title}\">{heading}</h5>\n" +
            $"<div class=\"d-flex align-items-center gap-2 my-3\"><div class=\"avatar-md flex-shrink-0\"><span class=\"avatar-title text-bg-{color} rounded-circle fs-22\"><i class=\"ti ti-{icon}\"></i></span></div>\n" +
            $"<h3 class=\"mb-0\">{value}</h3>\n" +
            $"<span class=\"badge badge-soft-{color} fw-medium ms-2 fs-xs ms-auto\">{badge}</span></div>\n" +
            $"<p class=\"mb-0\"><span class=\"text-{color}\"><i class=\"ti ti-point-filled\"></i></span>\n" +
            $"<span class=\"text-nowrap text-muted\">{label}</span>\n" +
            $"<span class=\"float-end\"><b>{total}</b></span></p></div></div></div>";

        /// <summary>
        /// The image argument selects /base/inspinia-blazor/images/products/{image}.png. Row fields
        /// are interpolated without encoding.
        /// </summary>
        private static string ProductRowMarkup(int image, ProductRow product) {
            // Always emits five spans, filled while i is below Stars. Stars 3 gives three filled
            // stars then two outlines; a value above 5 fills all five, and 0 or less fills none.
            var stars = string.Join("\n", Enumerable.Range(0, 5).Select(i => i < product.Stars ? "<span class=\"ti ti-star-filled\"></span>" : "<span class=\"ti ti-star\"></span>"));
            return "<tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\n" +
                $"<td><div class=\"d-flex\"><div class=\"avatar-md me-3\"><img src=\"/base/inspinia-blazor/images/products/{image}.png\" alt=\"Product\" class=\"img-fluid rounded\"></div>\n" +
                $"<div><h5 class=\"mb-1\"><a data-sort=\"product\" href=\"ecommerce-product-details\" class=\"link-reset\">{product.Name}</a></h5>\n" +
                $"<p class=\"text-muted mb-0 fs-xxs\">by: {product.Vendor}</p></div></div></td>\n" +
                $"<td>{product.Sku}</td>\n" +
                $"<td>{product.Category}</td>\n" +
                $"<td><h5 class=\"fs-base mb-0 fw-medium\">{product.Stock}</h5></td>\n" +
                $"<td>{product.Price}</td>\n" +
                $"<td>{product.Orders}</td>\n" +
                $"<td><span class=\"text-warning\">{stars}</span>\n" +
                $"<span class=\"ms-1\"><a data-sort=\"rating\" href=\"ecommerce-reviews\" class=\"link-reset fw-semibold\">({product.Reviews})</a></span></td>\n" +
                $"<td><span class=\"badge badge-soft-{product.Badge} fs-xxs\">{product.Status}</span></td>\n" +
                $"<td>{product.Published} <small class=\"text-muted\">{product.Time}</small></td>\n" +
                "<td><div class=\"d-flex justify-content-center gap-1\"><a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-eye fs-lg\"></i></a>\n" +
                "<a href=\"#\" class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-edit fs-lg\"></i></a>\n" +
                "<a href=\"#\" data-table-delete-row class=\"btn btn-light btn-icon btn-sm rounded-circle\"><i class=\"ti ti-trash fs-lg\"></i></a></div></td></tr>";
        }

        /// <summary>
        /// Stars is the filled-star count and Badge is the color suffix for the badge-soft- class.
        /// Price, Published and Time are display-ready strings, so they can't be sorted or compared
        /// as numbers or dates.
        /// </summary>
        private sealed record ProductRow(string Name, string Vendor, string Sku, string Category, int Stock, string Price, int Orders, int Stars, int Reviews, string Badge, string Status, string Published, string Time);

        /// <summary>
        /// Applied above as Products.InteractiveServerRenderMode, with the Attribute suffix dropped
        /// as C# allows.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
