/*
 * Renders a static product-statistics page inside the dashboard layout: a searchable, filterable
 * table card between a top bar, side navigation, breadcrumb, footer and customizer panel. Most of
 * the card is inserted as fixed HTML strings; only the two filter dropdowns are built element by
 * element through AddOption. Neither dropdown nor any table control gets a Blazor event handler,
 * so their behavior depends on the scripts started in OnAfterRenderAsync. That method runs once,
 * after the first render has put the markup in the DOM, imports two script modules into the two
 * module-reference fields, then calls four global initializer functions in a fixed order.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce
{
    /// <summary>
    /// The page answers at this path and uses the nested attribute class below, so it renders in
    /// interactive server mode; without an interactive mode OnAfterRenderAsync would never run and
    /// the table scripts would never start.
    /// </summary>
    [Route("/blazor/apps/ecommerce/product-views")]
    [ProductViews.InteractiveServerRenderModeAttribute]
    public class ProductViews : ComponentBase
    {
        /// <summary>
        /// Whitespace text placed between option elements in both dropdowns, so the rendered select
        /// keeps the same line breaks and indentation as the surrounding markup strings.
        /// </summary>
        private const string OptionSeparator = "\r\n                                        ";

        /// <summary>
        /// Search box and a delete button that starts hidden through d-none; both carry only
        /// data-table-* attributes and no Blazor handlers, so typing or clicking does nothing on
        /// the server side.
        /// </summary>
        private const string SearchMarkup =
            "<div class=\"d-flex gap-2\"><div class=\"app-search\"><input class=\"form-control\" data-table-search placeholder=\"Search report...\" type=\"search\">\r\n" +
            "                                    <i class=\"ti ti-search app-search-icon text-muted\"></i></div>\r\n" +
            "                                <button class=\"btn btn-danger d-none\" data-table-delete-selected>Delete</button></div>\r\n" +
            "                            ";

        /// <summary>
        /// The full table: a select-all header checkbox, eight sortable headers plus a Report
        /// header, and ten fixed product rows, each with a checkbox, image, SKU, price, star
        /// rating, views, orders, conversion percentage and an empty chart container. The Orders
        /// header carries data-column="performance", the same key the first dropdown uses in
        /// data-table-range-filter, which ties that filter to this column. Against the Orders
        /// figures here, only 1500 and 1900 exceed 1000, and no row has 0.
        /// </summary>
        private const string TableMarkup =
            "<div class=\"table-responsive\"><table class=\"table table-custom table-centered table-select table-hover w-100 mb-0\"><thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\"><th class=\"ps-3\" style=\"width: 1%\"><input class=\"form-check-input form-check-input-light fs-14 mt-0\" data-table-select-all id=\"select-all-products\" type=\"checkbox\" value=\"option\"></th>\r\n" +
            "                                        <th data-table-sort=\"product\">Product</th>\r\n" +
            "                                        <th data-table-sort>SKU</th>\r\n" +
            "                                        <th data-table-sort>Price</th>\r\n" +
            "                                        <th data-table-sort=\"rating\">Rating</th>\r\n" +
            "                                        <th data-table-sort>Views</th>\r\n" +
            "                                        <th data-column=\"performance\" data-table-sort>Orders</th>\r\n" +
            "                                        <th data-table-sort>Conversation</th>\r\n" +
            "                                        <th style=\"width: 1%\">Report</th></tr></thead>\r\n" +
            "                                <tbody><tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/2.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Smart Fitness\r\n" +
            "                                                            Watch</a></h5></div></div></td>\r\n" +
            "                                        <td>FW-54201</td>\r\n" +
            "                                        <td>$129.99</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                                <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                                <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                                <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                                <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(54)</a></span></td>\r\n" +
            "                                        <td>45.2k</td>\r\n" +
            "                                        <td>820</td>\r\n" +
            "                                        <td>7.3%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"bar\"></div></td></tr>\r\n" +
            "                                    \r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/3.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Portable Bluetooth\r\n" +
            "                                                            Speaker</a></h5></div></div></td>\r\n" +
            "                                        <td>BS-20894</td>\r\n" +
            "                                        <td>$79.50</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                                <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                                <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                                <i class=\"ti ti-star\"></i>\r\n" +
            "                                                <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(31)</a></span></td>\r\n" +
            "                                        <td>28.9k</td>\r\n" +
            "                                        <td>410</td>\r\n" +
            "                                        <td>5.8%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"line\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/4.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Gaming Mouse</a></h5></div></div></td>\r\n" +
            "                                        <td>GM-77215</td>\r\n" +
            "                                        <td>$49.99</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(67)</a></span></td>\r\n" +
            "                                        <td>22.4k</td>\r\n" +
            "                                        <td>340</td>\r\n" +
            "                                        <td>6.4%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"bar\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/5.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Noise Cancelling\r\n" +
            "                                                            Headphones</a></h5></div></div></td>\r\n" +
            "                                        <td>NC-88321</td>\r\n" +
            "                                        <td>$199.00</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(128)</a></span></td>\r\n" +
            "                                        <td>60.1k</td>\r\n" +
            "                                        <td>1500</td>\r\n" +
            "                                        <td>9.8%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"line\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/6.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">4K Action Camera</a></h5></div></div></td>\r\n" +
            "                                        <td>AC-90763</td>\r\n" +
            "                                        <td>$249.99</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(94)</a></span></td>\r\n" +
            "                                        <td>18.9k</td>\r\n" +
            "                                        <td>610</td>\r\n" +
            "                                        <td>6.0%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"bar\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/7.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Wireless Charger\r\n" +
            "                                                            Pad</a></h5></div></div></td>\r\n" +
            "                                        <td>WC-23815</td>\r\n" +
            "                                        <td>$39.95</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star\"></i><i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(41)</a></span></td>\r\n" +
            "                                        <td>12.3k</td>\r\n" +
            "                                        <td>220</td>\r\n" +
            "                                        <td>4.1%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"line\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/8.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Mechanical\r\n" +
            "                                                            Keyboard</a></h5></div></div></td>\r\n" +
            "                                        <td>MK-48519</td>\r\n" +
            "                                        <td>$89.00</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(77)</a></span></td>\r\n" +
            "                                        <td>30.5k</td>\r\n" +
            "                                        <td>540</td>\r\n" +
            "                                        <td>7.2%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"bar\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/9.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Drone with Camera</a></h5></div></div></td>\r\n" +
            "                                        <td>DR-61208</td>\r\n" +
            "                                        <td>$399.00</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(189)</a></span></td>\r\n" +
            "                                        <td>75.9k</td>\r\n" +
            "                                        <td>1900</td>\r\n" +
            "                                        <td>10.2%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"line\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/10.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Smart Home Hub</a></h5></div></div></td>\r\n" +
            "                                        <td>SH-30051</td>\r\n" +
            "                                        <td>$149.99</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star\"></i><i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(58)</a></span></td>\r\n" +
            "                                        <td>21.7k</td>\r\n" +
            "                                        <td>470</td>\r\n" +
            "                                        <td>5.5%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"bar\"></div></td></tr>\r\n" +
            "                                    <tr><td class=\"ps-3\"><input class=\"form-check-input form-check-input-light fs-14 product-item-check mt-0\" type=\"checkbox\" value=\"option\"></td>\r\n" +
            "                                        <td><div class=\"d-flex align-items-center\"><div class=\"avatar-md me-3\"><img alt=\"Product\" class=\"img-fluid rounded\" src=\"/base/inspinia-blazor/images/products/1.png\"></div>\r\n" +
            "                                                <div><h5 class=\"mb-0\"><a class=\"link-reset\" data-sort=\"product\" href=\"/blazor/apps/ecommerce/product-details\">Mini Projector</a></h5></div></div></td>\r\n" +
            "                                        <td>MP-12081</td>\r\n" +
            "                                        <td>$219.00</td>\r\n" +
            "                                        <td><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star-filled\"></i><i class=\"ti ti-star\"></i><i class=\"ti ti-star\"></i></span>\r\n" +
            "                                            <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" data-sort=\"rating\" href=\"/blazor/apps/ecommerce/reviews\">(35)</a></span></td>\r\n" +
            "                                        <td>15.9k</td>\r\n" +
            "                                        <td>310</td>\r\n" +
            "                                        <td>4.7%</td>\r\n" +
            "                                        <td><div data-chart=\"apex\" data-chart-type=\"line\"></div></td></tr></tbody></table></div>\r\n" +
            "                        ";

        /// <summary>
        /// Empty pagination-info and pagination containers; the card's rows-per-page attribute and
        /// these placeholders are left for the page scripts to use.
        /// </summary>
        private const string FooterMarkup =
            "<div class=\"card-footer border-0\"><div class=\"d-flex justify-content-between align-items-center\"><div data-table-pagination-info=\"products\"></div>\r\n" +
            "                                <div data-table-pagination></div></div></div>";

        /// <summary>
        /// Set once in OnAfterRenderAsync on the first render and kept for the component's
        /// lifetime; null before that first render finishes.
        /// </summary>
        private IJSObjectReference _customTableModule;
        private IJSObjectReference _productViewsModule;

        /// <summary>
        /// Filled by dependency injection before any lifecycle method runs, so OnAfterRenderAsync
        /// can use it without a null check.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Builds the whole page as one render tree, with sequence numbers rising from 0 to 75 in
        /// source order. Each number must stay tied to one fixed call site so Blazor can match
        /// frames between renders; when adding frames, give them new numbers that do not collide
        /// with existing ones, including the three each AddOption call consumes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer wrapper that contains the top bar, side navigation and content area; the
            // customizer is added after this element is closed, so it sits outside it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "wrapper");
            // Layout parts are added with no parameters, so they render with their own defaults.
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();
            // Pure-whitespace markup between components; it only affects the HTML text, not the
            // layout logic.
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Sidenav>(4);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "content-page");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container-fluid");

            // The only child component given parameters: the breadcrumb gets SubTitle "Ecommerce"
            // and Title "Product Views".
            builder.OpenComponent<PageBreadcrumb>(10);
            builder.AddComponentParameter(11, "SubTitle", "Ecommerce");
            builder.AddComponentParameter(12, "Title", "Product Views");
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n\r\n            ");

            // Opens the row, column and card that hold the header, table and footer; these three
            // plus the container stay open until the four CloseElement calls after the footer
            // markup.
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "row justify-content-center");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col-xxl-10");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "card");
            // The name-only overload adds data-table as a bare attribute with no value, which
            // marks the card as the table root for the scripts.
            builder.AddAttribute(20, "data-table");
            // Initial page size of 8; with the ten rows in TableMarkup this gives a first page of
            // 8 rows and a second page of 2, if the scripts paginate by this value.
            builder.AddAttribute(21, "data-table-rows-per-page", "8");

            // Card header: search markup first, then a flex group with the label and the two
            // dropdowns.
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "card-header border-light justify-content-between");
            // Inserted raw as markup, so its HTML is not escaped and Blazor treats it as one
            // opaque block rather than separate elements.
            builder.AddMarkupContent(24, SearchMarkup);
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "d-flex align-items-center gap-2");
            // Label text plus the whitespace that precedes the first dropdown's wrapper.
            builder.AddMarkupContent(27, "<span class=\"me-2 fw-semibold\">Filter By:</span>\r\n                                \r\n                                ");

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "app-search");
            // First dropdown: filters by the range of the column marked performance, which is
            // Orders in TableMarkup.
            builder.OpenElement(30, "select");
            builder.AddAttribute(31, "class", "form-select form-control my-1 my-md-0");
            // The key "performance" must match the data-column value on the Orders header in
            // TableMarkup; renaming one without the other breaks the link between filter and
            // column.
            builder.AddAttribute(32, "data-table-range-filter", "performance");
            // Each AddOption call takes three sequence numbers (the base, base+1, base+2), so the
            // next free one is base+3; here 33 to 35 go to the option and 36 to the separator.
            AddOption(builder, 33, "All", "Sales Performance");
            // Separators sit only between options, so four options need three separators.
            builder.AddMarkupContent(36, OptionSeparator);
            AddOption(builder, 37, "1000+", "Top Selling");
            builder.AddMarkupContent(40, OptionSeparator);
            AddOption(builder, 41, "1-1000", "Low Selling");
            builder.AddMarkupContent(44, OptionSeparator);
            // Last option of this dropdown uses 45 to 47, which is why the next frame starts at
            // 48.
            AddOption(builder, 45, "0", "No Sales");
            builder.CloseElement();
            // Search-style icon placed after the select inside the same app-search wrapper, then
            // that wrapper closes.
            builder.AddMarkupContent(48, "\r\n                                    <i class=\"ti ti-trending-up app-search-icon text-muted\"></i>");
            builder.CloseElement();
            builder.AddMarkupContent(49, "\r\n                                \r\n                                ");

            // Second dropdown, in a plain div, sets rows per page; its choices 5, 10, 15 and 20
            // are values and labels alike.
            builder.OpenElement(50, "div");
            builder.OpenElement(51, "select");
            builder.AddAttribute(52, "class", "form-select form-control my-1 my-md-0");
            // Name-only attribute again, rendered bare, marking this select as the page-size
            // control.
            builder.AddAttribute(53, "data-table-set-rows-per-page");
            // Same stepping as the first dropdown: options at 54, 58, 62 and 66, separators at 57,
            // 61 and 65.
            AddOption(builder, 54, "5", "5");
            builder.AddMarkupContent(57, OptionSeparator);
            AddOption(builder, 58, "10", "10");
            builder.AddMarkupContent(61, OptionSeparator);
            AddOption(builder, 62, "15", "15");
            builder.AddMarkupContent(65, OptionSeparator);
            // Uses 66 to 68, so the following markup starts at 69.
            AddOption(builder, 66, "20", "20");
            // Four closes in order: the page-size select, its div, the flex group and the card
            // header.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Table and footer markup follow the header as siblings inside the still-open card.
            builder.AddMarkupContent(69, "\r\n                        ");
            // The large table block is one markup frame; since the component has no state that
            // changes, the same string is sent on every render and Blazor has no reason to touch
            // the table's DOM after the first render.
            builder.AddMarkupContent(70, TableMarkup);
            // Footer goes last so the pagination containers sit below the table inside the card.
            builder.AddMarkupContent(71, FooterMarkup);
            // Closes the card, column, row and then the container-fluid div, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // After this close only the content-page div and the outer wrapper remain open, so the
            // footer component lands inside content-page but outside container-fluid.
            builder.CloseElement();

            builder.AddMarkupContent(72, "\r\n        \r\n\r\n        ");
            // Page footer component, a sibling of container-fluid.
            builder.OpenComponent<Footer>(73);
            builder.CloseComponent();
            // Closes content-page, then the outer wrapper, leaving the tree at its root level.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(74, "\r\n\r\n\r\n");
            // Customizer is a root-level sibling of the wrapper, outside all layout containers.
            builder.OpenComponent<Customizer>(75);
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds one option element with a value attribute and a text child, and takes three
        /// sequence numbers starting at the given one. Callers must leave a gap of at least three
        /// before their next frame; with the separator after each option they step by four.
        /// </summary>
        private static void AddOption(RenderTreeBuilder builder, int sequence, string value, string text)
        {
            builder.OpenElement(sequence, "option");
            // The value is what a script or form reads from the select, while text is only what
            // the user sees; both dropdowns keep them identical except the range filter, where
            // "All" is shown as "Sales Performance" and so on.
            builder.AddAttribute(sequence + 1, "value", value);
            // AddContent encodes its text as plain text, so labels are escaped, unlike the raw
            // markup strings inserted with AddMarkupContent.
            builder.AddContent(sequence + 2, text);
            builder.CloseElement();
        }

        /// <summary>
        /// Starts the client-side scripts once the rendered markup exists in the browser DOM, which
        /// is why this work happens after render rather than in BuildRenderTree or an
        /// initialization method.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Without this guard every later render would import the modules again and rerun all
            // four initializers on the same table.
            if (firstRender)
            {
                // Each import is awaited before the next step, so both modules have loaded and run
                // their top-level code before any initializer is called; if either import throws,
                // the exception leaves this method and none of the later calls run.
                _customTableModule = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/custom-table.js");
                _productViewsModule = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/ecommerce-product-views.js");
                // These calls go through JsRuntime, not through the stored module references, so
                // each name must resolve as a global function in the browser rather than as a
                // module export.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");
                await JsRuntime.InvokeVoidAsync("loadEcommerceProductViews");
                // The last two initializers run after the table initializers, keeping the order
                // fixed: custom table, product views, config, apps.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Nested attribute class that fixes the page's render mode; referenced by the attribute on
        /// ProductViews.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the built-in interactive server mode, so the component keeps a live server
            /// connection and its lifecycle methods, including OnAfterRenderAsync, run on the
            /// server.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
