/*
 * Renders a routable page component that outputs a fixed seller-details layout and then, after the
 * browser has the markup, loads two script modules and calls browser-side startup functions.
 * `BuildRenderTree` reads no fields or parameters, so every render produces an identical tree: a
 * breadcrumb, a left column with a profile and contact card, and a right column with overview
 * tiles and a product table. The table, its search box, row-count selector and pagination
 * containers carry `data-table` attributes that Blazor itself ignores. Only `OnAfterRenderAsync`
 * runs JavaScript, and only on the first render, because those scripts need the rendered DOM. The
 * nested attribute class sets interactive server rendering, which keeps a live circuit open so
 * those interop calls can reach the browser.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce
{
    /// <summary>
    /// Registers the component as a routable page at this literal path. The template has no `{}`
    /// segments and the class declares no `[Parameter]` properties, so no URL data ever reaches the
    /// component.
    /// </summary>
    [Route("/blazor/templates/ecommerce-seller-details")]
    [SellerDetails.InteractiveServerRenderMode]
    public class SellerDetails : ComponentBase
    {
        /// <summary>
        /// Holds a module reference returned by a dynamic import. It stays null until the
        /// first-render branch runs. After that branch it refers to the second imported module,
        /// because the second import overwrites the first. No code in this class reads it back.
        /// </summary>
        private IJSObjectReference _module;

        /// <summary>
        /// Filled by the framework's dependency injection before any lifecycle method runs, so it
        /// is set by the time `OnAfterRenderAsync` uses it.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Builds the whole page by hand with `RenderTreeBuilder`. The integer passed to each call
        /// is a sequence number that Blazor's diff uses to match frames between renders. Each call
        /// site must keep the same number every time, and numbers must increase in source order, so
        /// inserting a frame means renumbering the calls after it. Every frame is a literal, so
        /// re-renders produce no changes for the browser.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // The outermost element. It stays open until the last of the six `CloseElement` calls
            // at the end of this method, and all other content nests inside it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            // Opens a child component instead of an element. The two parameters are passed by
            // `nameof`, so renaming the component's properties breaks this at compile time instead
            // of failing silently at runtime. `CloseComponent` must follow before any further
            // sibling frames.
            builder.OpenComponent<PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            builder.AddComponentParameter(3, nameof(PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb.Title), "Seller Details");
            builder.AddComponentParameter(4, nameof(PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb.SubTitle), "Ecommerce");
            builder.CloseComponent();

            // Raw whitespace emitted as markup. Between inline or inline-block elements this text
            // node can change visible spacing, so removing it may shift layout slightly.
            builder.AddMarkupContent(5, "\r\n\r\n                ");

            // Opens the row that holds both page columns. It is closed by the fifth of the six
            // trailing `CloseElement` calls.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");

            // The entire left column is one markup frame: a profile card with a dropdown trigger,
            // a list of details, and a contact form. Markup frames are inserted as raw HTML and
            // treated as a single opaque unit by the diff. Because nothing inside is bound to C#,
            // the dropdown links, the textarea and the submit button get no Blazor event handlers.
            // Any behaviour they have comes from the browser or from client scripts. The fragment
            // opens and closes all its own tags, which must stay balanced, or the elements built
            // around it will nest wrongly.
            builder.AddMarkupContent(8, @"<div class=""col-xl-4""><div class=""card card-top-sticky""><div class=""card-body pt-0""><article class=""card card-out-of-container border-top-0""><div class=""position-relative card-side-img overflow-hidden rounded-top"" style=""height: 180px; background-image: url(/base/inspinia-blazor/images/seller-profile.jpg);""><div class=""p-4 card-img-overlay rounded-start-0 auth-overlay d-flex rounded-top align-items-center justify-content-center""></div></div>

                                    
                                    <div class=""card-body pt-0 position-relative"" style=""margin-top: -40px;""><div class=""d-flex justify-content-between align-items-center rounded border-light p-3 bg-light-subtle border""><div class=""d-flex justify-content-start align-items-center gap-3""><div class=""avatar avatar-xxl""><img src=""/base/inspinia-blazor/images/sellers/4.png"" alt=""avatar-2"" class=""img-fluid img-thumbnail rounded-circle""></div>
                                                <div><h4 class=""text-nowrap fw-bold mb-1""> TechTonic Store</h4>
                                                    <p class=""text-muted mb-0"">Since 2014</p></div></div>
                                            <div class=""d-flex gap-2""><button class=""btn btn-icon btn-dark"" data-bs-toggle=""dropdown""><i class=""ti ti-dots fs-24""></i></button>
                                                <ul class=""dropdown-menu dropdown-menu-end""><li><a class=""dropdown-item"" href=""#"">Edit Profile</a></li>
                                                    <li><a class=""dropdown-item text-danger"" href=""#"">Report</a></li></ul></div></div></div></article>

                                <div class><div class=""d-flex align-items-center gap-2 mb-2""><div class=""avatar-sm bg-light d-flex align-items-center justify-content-center rounded""><i class=""ti ti-user fs-xl text-secondary""></i></div>
                                        <p class=""mb-0 fs-sm"">Owner: <span class=""fw-semibold"">Alex Johnson</span></p></div>

                                    <div class=""d-flex align-items-center gap-2 mb-2""><div class=""avatar-sm bg-light d-flex align-items-center justify-content-center rounded""><i class=""ti ti-briefcase fs-xl text-secondary""></i></div>
                                        <p class=""mb-0 fs-sm"">Business Type: <span class=""fw-semibold"">E-commerce Electronics</span></p></div>

                                    <div class=""d-flex align-items-center gap-2 mb-2""><div class=""avatar-sm bg-light d-flex align-items-center justify-content-center rounded""><i class=""ti ti-calendar-event fs-xl text-secondary""></i></div>
                                        <p class=""mb-0 fs-sm"">Founded: <span class=""fw-semibold"">2010</span></p></div>

                                    <div class=""d-flex align-items-center gap-2 mb-2""><div class=""avatar-sm bg-light d-flex align-items-center justify-content-center rounded""><i class=""ti ti-map-pin fs-xl text-secondary""></i></div>
                                        <p class=""mb-0 fs-sm"">Location: <span class=""fw-semibold"">New York, USA</span></p></div>

                                    <div class=""d-flex align-items-center gap-2 mb-2""><div class=""avatar-sm bg-light d-flex align-items-center justify-content-center rounded""><i class=""ti ti-mail fs-xl text-secondary""></i></div>
                                        <p class=""mb-0 fs-sm"">Support: <a href=""mailto:support@example.com"" class=""text-primary fw-semibold"">support@example.com</a></p></div>

                                    <div class=""d-flex align-items-center gap-2 mb-2""><div class=""avatar-sm bg-light d-flex align-items-center justify-content-center rounded""><i class=""ti ti-link fs-xl text-secondary""></i></div>
                                        <p class=""mb-0 fs-sm"">Website: <a href=""https://www.example.com"" class=""text-primary fw-semibold"">www.example.com</a></p></div></div></div>

                            <div class=""card-body border-top border-dashed""><h5 class=""mb-3"">Contact Seller</h5>
                                <form action=""#""><div class=""mb-3""><textarea class=""form-control"" id=""exampleFormControlTextarea1"" rows=""4"" placeholder=""Enter your messages...""></textarea></div>
                                    <div class=""text-end""><button type=""submit"" class=""btn btn-primary"">Send Messages</button></div></form></div></div></div> 

                    ");

            // Opens the right column. It stays open across the overview card, the heading and the
            // product table, and closes at the fourth of the trailing `CloseElement` calls.
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col-xl-8");

            // A static overview card with four tiles whose figures are literal text, not computed
            // values. The empty `div` with id `seller-revenue` at its end gets no content from
            // this component. Anything drawn there has to be put in by client-side code after
            // render, which is why that element must exist before the scripts in
            // `OnAfterRenderAsync` run.
            builder.AddMarkupContent(11, @"<div class=""card""><div class=""card-header""><h4 class=""card-title"">Seller Overview</h4></div>

                            <div class=""card-body""><div class=""row row-cols-xxl-4 row-cols-md-2 row-cols-1 align-items-center""><div class=""col""><div class=""card border-0 bg-success bg-opacity-10""><div class=""card-body""><h5 title=""Number of Orders"">Orders</h5>
                                                <div class=""d-flex align-items-center gap-2 my-3""><div class=""avatar-md flex-shrink-0""><span class=""avatar-title text-bg-success bg-opacity-90 rounded-circle fs-22""><i class=""ti ti-shopping-cart""></i></span></div>
                                                    <h3 class=""mb-0"">1,250</h3></div>
                                                <p class=""mb-0""><span class=""text-success""><i class=""ti ti-point-filled""></i></span>
                                                    <span class=""text-nowrap text-muted"">Total Orders</span>
                                                    <span class=""float-end""><b>15,320</b></span></p></div></div></div>

                                    <div class=""col""><div class=""card border-0 bg-warning bg-opacity-10""><div class=""card-body""><h5 title=""Revenue Earned"">Revenue</h5>
                                                <div class=""d-flex align-items-center gap-2 my-3""><div class=""avatar-md flex-shrink-0""><span class=""avatar-title text-bg-warning bg-opacity-90 rounded-circle fs-22""><i class=""ti ti-currency-dollar""></i></span></div>
                                                    <h3 class=""mb-0"">$98.7k</h3></div>
                                                <p class=""mb-0""><span class=""text-primary""><i class=""ti ti-point-filled""></i></span>
                                                    <span class=""text-nowrap text-muted"">Total Revenue</span>
                                                    <span class=""float-end""><b>$1.2M</b></span></p></div></div></div>

                                    <div class=""col""><div class=""card border-0 bg-info bg-opacity-10""><div class=""card-body""><h5 title=""Seller Ratings"">Ratings</h5>
                                                <div class=""d-flex align-items-center gap-2 my-3""><div class=""avatar-md flex-shrink-0""><span class=""avatar-title text-bg-info bg-opacity-90 rounded-circle fs-22""><i class=""ti ti-star""></i></span></div>
                                                    <h3 class=""mb-0"">4.8</h3></div>
                                                <p class=""mb-0""><span class=""text-info""><i class=""ti ti-point-filled""></i></span>
                                                    <span class=""text-nowrap text-muted"">Average Rating</span>
                                                    <span class=""float-end""><b>5k Reviews</b></span></p></div></div></div>

                                    <div class=""col""><div class=""card border-0 bg-secondary bg-opacity-10""><div class=""card-body""><h5 title=""Total Products"">Products</h5>
                                                <div class=""d-flex align-items-center gap-2 my-3""><div class=""avatar-md flex-shrink-0""><span class=""avatar-title text-bg-secondary bg-opacity-90 rounded-circle fs-22""><i class=""ti ti-box""></i></span></div>
                                                    <h3 class=""mb-0"">350</h3></div>
                                                <p class=""mb-0""><span class=""text-secondary""><i class=""ti ti-point-filled""></i></span>
                                                    <span class=""text-nowrap text-muted"">Total Products</span>
                                                    <span class=""float-end""><b>750 Variants</b></span></p></div></div></div></div>

                                <div id=""seller-revenue""></div></div></div> 

                        ");
            // Section heading rendered as plain markup between the overview card and the product
            // table.
            builder.AddMarkupContent(12, @"<h4 class=""my-4"">My Products</h4>

                        ");

            // From here the table's wrapper elements are opened individually rather than as one
            // markup string, so their attributes appear as separate frames. The nesting is row,
            // then full-width column, then card, closed in reverse by the trailing `CloseElement`
            // calls.
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "row");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "col-12");
            builder.OpenElement(17, "div");
            // The two-argument `AddAttribute` overload writes a boolean `true` attribute, which
            // renders as a bare `data-table` attribute. Blazor gives it no meaning; it only marks
            // this card for client script that looks for it.
            builder.AddAttribute(18, "data-table");
            // Passed as the string "8", so it reaches the DOM exactly as written. Like the other
            // `data-table-*` attributes, it only matters to client-side script that reads it.
            builder.AddAttribute(19, "data-table-rows-per-page", "8");
            builder.AddAttribute(20, "class", "card");
            // Card header that holds the search and delete controls on one side and the row-count
            // selector and add button on the other. It closes at the second of the two
            // `CloseElement` calls after the add-product link.
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "card-header border-light justify-content-between");

            // Search input and a delete button as one markup frame. The `d-none` class starts the
            // button hidden, and nothing in this component ever toggles it. The `data-lucide`
            // attribute on the `<i>` element is also inert until some client script processes it.
            builder.AddMarkupContent(23, @"<div class=""d-flex gap-2""><div class=""app-search""><input data-table-search type=""search"" class=""form-control"" placeholder=""Search product name..."">
                                                <i data-lucide=""search"" class=""app-search-icon text-muted""></i></div>
                                            <button data-table-delete-selected class=""btn btn-danger d-none"">Delete</button></div>

                                        ");

            // Right-hand group in the header. It wraps a bare `div` around the select, and then
            // the add-product link as a sibling of that `div`.
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "d-flex gap-1");
            builder.OpenElement(26, "div");
            // The select has no `@bind` or change handler, so its value never reaches C#. Choosing
            // an option only matters to client script keyed on the `data-table-set-rows-per-page`
            // attribute.
            builder.OpenElement(27, "select");
            builder.AddAttribute(28, "data-table-set-rows-per-page");
            builder.AddAttribute(29, "class", "form-select form-control my-1 my-md-0");
            // Each option is written as open, value attribute, text content, close. The value and
            // the visible text are the same literal, so an option for 5 rows both shows "5" and
            // submits "5".
            builder.OpenElement(30, "option");
            builder.AddAttribute(31, "value", "5");
            builder.AddContent(32, "5");
            builder.CloseElement();
            // Whitespace markup between options. It only affects the serialized HTML, not how the
            // select looks, because text nodes inside a select are not rendered.
            builder.AddMarkupContent(33, "\r\n                                                    ");
            builder.OpenElement(34, "option");
            builder.AddAttribute(35, "value", "10");
            builder.AddContent(36, "10");
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n                                                    ");
            builder.OpenElement(38, "option");
            builder.AddAttribute(39, "value", "15");
            builder.AddContent(40, "15");
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n                                                    ");
            builder.OpenElement(42, "option");
            builder.AddAttribute(43, "value", "20");
            builder.AddContent(44, "20");
            builder.CloseElement();
            // Closes the select, and the next call closes its wrapping `div`. Both must happen
            // before the link markup, so that the link sits beside the select's wrapper instead of
            // inside it.
            builder.CloseElement();
            builder.CloseElement();
            // Separates the select wrapper from the add-product link in the markup output.
            builder.AddMarkupContent(45, "\r\n\r\n                                            ");
            // The link's `href` has no leading slash, so the browser resolves it against the
            // document's base URI, not against this page's route. If the base changes, the target
            // changes too.
            builder.AddMarkupContent(46, @"<a href=""ecommerce-add-product"" class=""btn btn-danger ms-1""><i data-lucide=""plus"" class=""fs-sm me-2""></i> Add Product
                                            </a>");
            // Closes the right-hand header group; the next call closes the card header itself.
            // After both, the following frames are children of the card element.
            builder.CloseElement();
            builder.CloseElement();
            // Whitespace between the card header and the table markup.
            builder.AddMarkupContent(47, "\r\n\r\n                                    ");

            // The full product table is one markup frame: a header row with sortable column
            // markers and a body of fixed rows. Checkboxes, sort headers and row delete links
            // carry only `data-table-*` attributes or classes and no Blazor handlers. Selecting,
            // sorting, deleting and paging therefore happen only if client script acts on the
            // resulting DOM, and those changes are outside Blazor's render tree. Because this
            // frame is identical on every render, a later re-render of this component gives no
            // diff for it, so the patch does not rewrite it.
            builder.AddMarkupContent(48, @"<div class=""table-responsive""><table class=""table table-custom table-centered table-select table-hover w-100 mb-0""><thead class=""bg-light align-middle bg-opacity-25 thead-sm""><tr class=""text-uppercase fs-xxs""><th class=""ps-3"" style=""width: 1%;""><input data-table-select-all class=""form-check-input form-check-input-light fs-14 mt-0"" type=""checkbox"" id=""select-all-products"" value=""option""></th>
                                                    <th data-table-sort=""product"">Product</th>
                                                    <th data-table-sort>Category</th>
                                                    <th data-table-sort>Stock</th>
                                                    <th data-table-sort>Price</th>
                                                    <th data-table-sort>Orders</th>
                                                    <th data-table-sort>Status</th>
                                                    <th class=""text-center"" style=""width: 1%;"">Actions</th></tr></thead>
                                            <tbody><tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/1.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Gaming
                                                                        Laptop Pro</a></h5></div></div></td>
                                                    <td>Computers</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">15</h5></td>
                                                    <td>$1,299.00</td>
                                                    <td>45</td>
                                                    <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>

                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/2.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Vintage
                                                                        Leather Wallet</a></h5></div></div></td>
                                                    <td>Accessories</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">78</h5></td>
                                                    <td>$49.95</td>
                                                    <td>210</td>
                                                    <td><span class=""badge badge-soft-warning fs-xxs"">Pending</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>


                                                
                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/3.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Men's
                                                                        Running Shoes</a></h5></div></div></td>
                                                    <td>Fashion</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">120</h5></td>
                                                    <td>$89.00</td>
                                                    <td>231</td>
                                                    <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>

                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/4.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Fitness
                                                                        Tracker Watch</a></h5></div></div></td>
                                                    <td>Fitness</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">78</h5></td>
                                                    <td>$49.95</td>
                                                    <td>198</td>
                                                    <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>

                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/5.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Gaming
                                                                        Mouse RGB</a></h5></div></div></td>
                                                    <td>Gaming</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">120</h5></td>
                                                    <td>$29.99</td>
                                                    <td>243</td>
                                                    <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>


                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/6.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Modern
                                                                        Lounge Chair</a></h5></div></div></td>
                                                    <td>Furniture</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">24</h5></td>
                                                    <td>$199.00</td>
                                                    <td>38</td>
                                                    <td><span class=""badge badge-soft-danger fs-xxs"">Out of Stock</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>

                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/7.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Plush
                                                                        Toy Bear</a></h5></div></div></td>
                                                    <td>Toys</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">150</h5></td>
                                                    <td>$15.99</td>
                                                    <td>305</td>
                                                    <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>

                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/8.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">55""
                                                                        Ultra HD Smart TV</a></h5></div></div></td>
                                                    <td>Electronics</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">64</h5></td>
                                                    <td>$499.00</td>
                                                    <td>142</td>
                                                    <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>

                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/9.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Apple
                                                                        iMac 24"" M3</a></h5></div></div></td>
                                                    <td>Computers</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">18</h5></td>
                                                    <td>$1,399.00</td>
                                                    <td>29</td>
                                                    <td><span class=""badge badge-soft-warning fs-xxs"">Pending</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr>

                                                <tr><td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                                                    <td><div class=""d-flex align-items-center""><div class=""avatar-md me-3""><img src=""/base/inspinia-blazor/images/products/10.png"" alt=""Product"" class=""img-fluid rounded""></div>
                                                            <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Smart
                                                                        Watch Pro X2</a></h5></div></div></td>
                                                    <td>Wearables</td>
                                                    <td><h5 class=""fs-base mb-0 fw-medium"">85</h5></td>
                                                    <td>$149.50</td>
                                                    <td>197</td>
                                                    <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                                                    <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                                                            <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                                                            <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td></tr></tbody></table></div>
                                    ");
            // Footer with two empty containers for pagination. Like the revenue container, they
            // stay empty unless client script fills them after render.
            builder.AddMarkupContent(49, @"<div class=""card-footer border-0""><div class=""d-flex justify-content-between align-items-center""><div data-table-pagination-info=""products""></div>
                                            <div data-table-pagination></div></div></div>");

            // The six closes unwind, in order, the card, the full-width column, the table row, the
            // right column, the two-column row and the outer container. Dropping or adding one
            // would break the nesting for everything that follows in the tree.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after the rendered output has been applied to the browser's DOM. Unlike
        /// `OnInitialized`, it never runs during prerendering, so JavaScript interop is available
        /// here. Each awaited call waits for the browser's reply before the next one starts, which
        /// keeps the fixed startup order below.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limits the script setup to the first render. Later renders reuse the same DOM,
            // because the tree never changes. Running this block again would import the modules
            // again and call each startup function a second time on elements already set up.
            if (firstRender)
            {
                // The identifier "import" makes the interop layer perform a JavaScript dynamic
                // `import()` of the given URL and return an `IJSObjectReference` to the loaded
                // module. The path starts with a slash, so it is resolved from the site root
                // whatever the page's route is. If loading fails, the awaited call throws and none
                // of the later steps in this block run.
                var module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                    "/base/inspinia-blazor/js/templates/custom-table.js");
                // Stores the first module reference. The second import below replaces it, so from
                // then on the field holds only the second module.
                _module = module;

                // This is called through `JsRuntime`, not through the module reference, so
                // "loadCustomTable" is looked up from the browser's global `window` scope, not
                // among the module's exports. The call succeeds only if a function of that name is
                // reachable globally when it runs. Awaiting the import first makes sure that
                // module has finished evaluating before the lookup. If the name is missing, the
                // awaited call throws a `JSException` and the rest of the block is skipped.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");

                // Second dynamic import, done only after the table startup call has returned, so
                // anything evaluated in this module sees the DOM as the first step left it. The
                // result overwrites `_module`.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                    "/base/inspinia-blazor/js/templates/ecommerce-seller-details.js");

                // Again resolved from `window`, not from the module just imported. Its position
                // after the second import is what makes a globally visible function from that
                // module available by this point.
                await JsRuntime.InvokeVoidAsync("loadSellerDetails");

                // This and the next call use names that are not imported in this method, so they
                // depend on functions already reachable from `window` when these lines run. Each
                // is awaited in turn, so they run in this fixed order. A failure in either throws
                // out of the method and stops whatever comes after it.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// A render-mode attribute is read by the framework for the component type it decorates.
        /// Declaring it nested and private keeps it usable only by `SellerDetails` itself.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the built-in interactive server mode. The component then runs on the server
            /// over a persistent connection, and its JavaScript interop calls are sent to the
            /// browser over that connection.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
