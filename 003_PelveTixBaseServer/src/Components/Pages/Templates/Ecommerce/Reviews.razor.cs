/*
 * Renders a server-interactive reviews admin page: a breadcrumb, a ratings summary card and a
 * filterable review table. The outer layout is built with RenderTreeBuilder calls, and constant
 * HTML blocks for the summary, toolbar, table and footer are spliced in as raw markup. The only
 * generated markup is the rows-per-page select, built from a string array. Many elements carry
 * data-table-* attributes that no C# here reads. After the first interactive render,
 * OnAfterRenderAsync imports two script modules and calls four global setup functions by name, in
 * a fixed order, through the injected IJSRuntime.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;
using static Microsoft.AspNetCore.Components.Web.RenderMode;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce
{
    /// <summary>
    /// The route makes the page reachable at this path. The nested attribute below pins it to
    /// interactive server rendering, so the browser holds a live circuit and OnAfterRenderAsync
    /// runs once the component is interactive.
    /// </summary>
    [Route("/blazor/templates/ecommerce-reviews")]
    [InteractiveServerRenderMode]
    public class Reviews : ComponentBase
    {
        /// <summary>
        /// These strings become the select's option values and labels, in this order. The browser
        /// selects the first option by default, so "5" is shown at first; it matches the
        /// data-table-rows-per-page value set in BuildRenderTree. If either is changed alone, the
        /// select and the table's starting page size will disagree.
        /// </summary>
        private static readonly string[] RowsPerPageOptions = { "5", "10", "15", "20" };

        /// <summary>
        /// Static ratings summary spliced into the card as raw markup. Every figure, bar width and
        /// count in it is literal text, so nothing here is computed from data. The empty div with
        /// the reviews-30days-chart id is only a container; nothing in this class fills it.
        /// </summary>
        private const string SummaryMarkup = @"<div class=""card-header p-0 d-block"">
    <div class=""row g-0 align-items-center"">
        <div class=""col-xl-6 border-end border-dashed"">
            <div class=""row align-items-center g-0"">
                <div class=""col-xl-7"">
                    <div class=""d-flex align-items-center gap-4 p-4"">
                        <img src=""/base/inspinia-blazor/images/ratings.svg"" alt=""Product"" height=""80"">
                        <div>
                            <h3 class=""text-primary d-flex align-items-center gap-2 mb-2 fw-bold"">
                                4.92 <i class=""ti ti-star-filled""></i></h3>
                            <p class=""mb-2"">Based on 245 verified reviews</p>
                            <p class=""pe-2 h6 text-muted mb-2 lh-base"">Feedback collected from real
                                customers who purchased our templates</p>
                            <span class=""badge badge-label text-bg-success"">+12 new this week</span>
                        </div>
                    </div>
                </div>
                <div class=""col-xl-5"">
                    <div class=""p-3"">
                        <div class=""d-flex align-items-center gap-2 mb-2"">
                            <div class=""flex-shrink-0"" style=""width: 50px;"">5 Star</div>
                            <div class=""progress w-100 bg-label-primary"" style=""height:8px;""><div class=""progress-bar bg-primary"" role=""progressbar"" style=""width: 85%;"" aria-valuenow=""85"" aria-valuemin=""0"" aria-valuemax=""100""></div></div>
                            <div class=""flex-shrink-0 text-end"" style=""width: 30px;""><span class=""badge text-bg-light"">128</span></div>
                        </div>
                        <div class=""d-flex align-items-center gap-2 mb-2"">
                            <div class=""flex-shrink-0"" style=""width: 50px;"">4 Star</div>
                            <div class=""progress w-100 bg-label-primary"" style=""height:8px;""><div class=""progress-bar bg-primary"" role=""progressbar"" style=""width: 10%;"" aria-valuenow=""10"" aria-valuemin=""0"" aria-valuemax=""100""></div></div>
                            <div class=""flex-shrink-0 text-end"" style=""width: 30px;""><span class=""badge text-bg-light"">37</span></div>
                        </div>
                        <div class=""d-flex align-items-center gap-2 mb-2"">
                            <div class=""flex-shrink-0"" style=""width: 50px;"">3 Star</div>
                            <div class=""progress w-100 bg-label-primary"" style=""height:8px;""><div class=""progress-bar bg-primary"" role=""progressbar"" style=""width: 3%;"" aria-valuenow=""3"" aria-valuemin=""0"" aria-valuemax=""100""></div></div>
                            <div class=""flex-shrink-0 text-end"" style=""width: 30px;""><span class=""badge text-bg-light"">15</span></div>
                        </div>
                        <div class=""d-flex align-items-center gap-2 mb-2"">
                            <div class=""flex-shrink-0"" style=""width: 50px;"">2 Star</div>
                            <div class=""progress w-100 bg-label-primary"" style=""height:8px;""><div class=""progress-bar bg-primary"" role=""progressbar"" style=""width: 1%;"" aria-valuenow=""1"" aria-valuemin=""0"" aria-valuemax=""100""></div></div>
                            <div class=""flex-shrink-0 text-end"" style=""width: 30px;""><span class=""badge text-bg-light"">7</span></div>
                        </div>
                        <div class=""d-flex align-items-center gap-2"">
                            <div class=""flex-shrink-0"" style=""width: 50px;"">1 Star</div>
                            <div class=""progress w-100 bg-label-primary"" style=""height:8px;""><div class=""progress-bar bg-primary"" role=""progressbar"" style=""width: 1%;"" aria-valuenow=""1"" aria-valuemin=""0"" aria-valuemax=""100""></div></div>
                            <div class=""flex-shrink-0 text-end"" style=""width: 30px;""><span class=""badge text-bg-light"">2</span></div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
        <div class=""col-xl-6"">
            <div class=""pe-3 ps-1""><div id=""reviews-30days-chart""></div></div>
        </div>
    </div>
</div>
";

        /// <summary>
        /// Search box and a bulk Delete button for the card header. The button starts hidden
        /// through d-none, and both elements carry data-table-* hooks that this class never reads
        /// or wires to events.
        /// </summary>
        private const string SearchMarkup = @"<div class=""d-flex gap-2"">
    <div class=""app-search"">
        <input data-table-search type=""search"" class=""form-control"" placeholder=""Search reviews..."">
        <i data-lucide=""search"" class=""app-search-icon text-muted""></i>
    </div>
    <button data-table-delete-selected class=""btn btn-danger d-none"">Delete</button>
</div>
";

        /// <summary>
        /// Export dropdown opened through Bootstrap's data-bs-toggle attribute, so it needs no
        /// Blazor event handlers. Its items link to "#" and have no handlers in this class.
        /// </summary>
        private const string ExportMenuMarkup = @"
<div class=""dropdown"">
    <button class=""btn btn-default dropdown-toggle drop-arrow-none"" type=""button"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i data-lucide=""download"" class=""me-1""></i> Export <i class=""ti ti-chevron-down align-middle ms-1""></i></button>
    <ul class=""dropdown-menu dropdown-menu-end"">
        <li><a class=""dropdown-item"" href=""#"">Export as PDF</a></li>
        <li><a class=""dropdown-item"" href=""#"">Export as CSV</a></li>
        <li><a class=""dropdown-item"" href=""#"">Export as Excel</a></li>
    </ul>
</div>
";

        /// <summary>
        /// Status dropdown that is also driven client-side by Bootstrap's data-bs-toggle; its items
        /// link to "#" and have no handlers in this class.
        /// </summary>
        private const string FilterMenuMarkup = @"<div class=""dropdown"">
    <button class=""btn btn-default dropdown-toggle drop-arrow-none"" type=""button"" data-bs-toggle=""dropdown"" aria-expanded=""false"">
        View All <i class=""ti ti-chevron-down align-middle ms-1""></i></button>
    <ul class=""dropdown-menu dropdown-menu-end"">
        <li><a class=""dropdown-item"" href=""#"">All</a></li>
        <li><a class=""dropdown-item"" href=""#"">Pending</a></li>
        <li><a class=""dropdown-item"" href=""#"">Approved</a></li>
        <li><a class=""dropdown-item"" href=""#"">Disabled</a></li>
    </ul>
</div>";

        /// <summary>
        /// Complete table as one raw markup block with a fixed set of rows. The data-table-sort
        /// names on the headers line up with the data-sort attributes inside each row, and the rows
        /// carry select-all, per-row checkbox and delete-row hooks. Adding a column means adding a
        /// matching cell to every row by hand, because nothing in C# builds rows.
        /// </summary>
        private const string TableMarkup = @"
<div class=""table-responsive"">
    <table class=""table table-custom table-centered table-select table-hover w-100 mb-0"">
        <thead class=""bg-light align-middle bg-opacity-25"">
            <tr class=""text-uppercase fs-xxs"">
                <th class=""ps-3"" style=""width: 1%;""><input data-table-select-all class=""form-check-input form-check-input-light fs-14 mt-0"" type=""checkbox"" id=""select-all-products"" value=""option""></th>
                <th data-table-sort=""product"">Product</th>
                <th data-table-sort=""reviewer"">Reviewer</th>
                <th style=""width: 18rem;"">Review</th>
                <th data-table-sort>Date</th>
                <th data-table-sort>Status</th>
                <th class=""text-center"" style=""width: 1%;"">Actions</th>
            </tr>
        </thead>
        <tbody>
            <tr>
                <td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                <td><div class=""d-flex align-items-center""><div class=""avatar-lg me-3""><img src=""/base/inspinia-blazor/images/products/2.png"" alt=""Product"" class=""img-fluid rounded""></div>
                    <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Wireless Earbuds</a></h5></div></div></td>
                <td><div class=""d-flex justify-content-start align-items-center gap-2""><div class=""avatar avatar-sm""><img src=""/base/inspinia-blazor/images/users/user-8.jpg"" alt=""avatar-8"" class=""img-fluid rounded-circle""></div>
                    <div><h5 data-sort=""reviewer"" class=""text-nowrap fs-sm mb-0 lh-base"">Nina Hart</h5>
                        <p class=""text-muted fs-xs mb-0"">nina.hart@reviews.example</p></div></div></td>
                <td><span class=""text-warning fs-lg""><span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span></span>
                    <h5 class=""mt-2"">Great product, would buy again!</h5>
                    <p class=""text-muted fst-italic mb-0"">""These earbuds are amazing, the sound quality
                        is top-notch. Totally worth the price!""</p></td>
                <td>22 Apr, 2025 <small class=""text-muted"">04:10 PM</small></td>
                <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                    <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                    <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td>
            </tr>

            <tr>
                <td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                <td><div class=""d-flex align-items-center""><div class=""avatar-lg me-3""><img src=""/base/inspinia-blazor/images/products/3.png"" alt=""Product"" class=""img-fluid rounded""></div>
                    <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Smart Watch</a></h5></div></div></td>
                <td><div class=""d-flex justify-content-start align-items-center gap-2""><div class=""avatar avatar-sm""><img src=""/base/inspinia-blazor/images/users/user-6.jpg"" alt=""avatar-6"" class=""img-fluid rounded-circle""></div>
                    <div><h5 data-sort=""reviewer"" class=""text-nowrap fs-sm mb-0 lh-base"">Owen Price</h5>
                        <p class=""text-muted fs-xs mb-0"">owen.price@reviews.example</p></div></div></td>
                <td><span class=""text-warning fs-lg""><span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-half-filled""></span></span>
                    <h5 class=""mt-2"">Decent, but overpriced</h5>
                    <p class=""text-muted fst-italic mb-0"">""It does the job, but I feel like it's a
                        little expensive for what it offers.""</p></td>
                <td>23 Apr, 2025 <small class=""text-muted"">02:20 PM</small></td>
                <td><span class=""badge badge-soft-warning fs-xxs"">Pending</span></td>
                <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                    <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                    <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td>
            </tr>

            <tr>
                <td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                <td><div class=""d-flex align-items-center""><div class=""avatar-lg me-3""><img src=""/base/inspinia-blazor/images/products/4.png"" alt=""Product"" class=""img-fluid rounded""></div>
                    <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">4K Ultra HD TV</a></h5></div></div></td>
                <td><div class=""d-flex justify-content-start align-items-center gap-2""><div class=""avatar avatar-sm""><img src=""/base/inspinia-blazor/images/users/user-3.jpg"" alt=""avatar-3"" class=""img-fluid rounded-circle""></div>
                    <div><h5 data-sort=""reviewer"" class=""text-nowrap fs-sm mb-0 lh-base"">Clara Moss</h5>
                        <p class=""text-muted fs-xs mb-0"">clara.moss@reviews.example</p></div></div></td>
                <td><span class=""text-warning fs-lg""><span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span></span>
                    <h5 class=""mt-2"">Amazing quality!</h5>
                    <p class=""text-muted fst-italic mb-0"">""The TV has incredible picture quality.
                        Totally worth the investment!""</p></td>
                <td>24 Apr, 2025 <small class=""text-muted"">09:15 AM</small></td>
                <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                    <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                    <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td>
            </tr>

            <tr>
                <td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                <td><div class=""d-flex align-items-center""><div class=""avatar-lg me-3""><img src=""/base/inspinia-blazor/images/products/5.png"" alt=""Product"" class=""img-fluid rounded""></div>
                    <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Smartphone X</a></h5></div></div></td>
                <td><div class=""d-flex justify-content-start align-items-center gap-2""><div class=""avatar avatar-sm""><img src=""/base/inspinia-blazor/images/users/user-2.jpg"" alt=""avatar-2"" class=""img-fluid rounded-circle""></div>
                    <div><h5 data-sort=""reviewer"" class=""text-nowrap fs-sm mb-0 lh-base"">Ethan Rowe</h5>
                        <p class=""text-muted fs-xs mb-0"">ethan.rowe@reviews.example</p></div></div></td>
                <td><span class=""text-warning fs-lg""><span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span></span>
                    <h5 class=""mt-2"">Perfect phone, highly recommended!</h5>
                    <p class=""text-muted fst-italic mb-0"">""The camera is amazing and the performance is
                        smooth. Definitely the best smartphone I have used!""</p></td>
                <td>25 Apr, 2025 <small class=""text-muted"">11:30 AM</small></td>
                <td><span class=""badge badge-soft-success fs-xxs"">Published</span></td>
                <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                    <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                    <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td>
            </tr>

            <tr>
                <td class=""ps-3""><input class=""form-check-input form-check-input-light fs-14 product-item-check mt-0"" type=""checkbox"" value=""option""></td>
                <td><div class=""d-flex align-items-center""><div class=""avatar-lg me-3""><img src=""/base/inspinia-blazor/images/products/6.png"" alt=""Product"" class=""img-fluid rounded""></div>
                    <div><h5 class=""mb-0""><a data-sort=""product"" href=""ecommerce-product-details"" class=""link-reset"">Gaming Laptop</a></h5></div></div></td>
                <td><div class=""d-flex justify-content-start align-items-center gap-2""><div class=""avatar avatar-sm""><img src=""/base/inspinia-blazor/images/users/user-4.jpg"" alt=""avatar-4"" class=""img-fluid rounded-circle""></div>
                    <div><h5 data-sort=""reviewer"" class=""text-nowrap fs-sm mb-0 lh-base"">Liam Ford</h5>
                        <p class=""text-muted fs-xs mb-0"">liam.ford@reviews.example</p></div></div></td>
                <td><span class=""text-warning fs-lg""><span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-filled""></span>
                        <span class=""ti ti-star-half-filled""></span></span>
                    <h5 class=""mt-2"">Great for gaming but heavy</h5>
                    <p class=""text-muted fst-italic mb-0"">""The performance is amazing, but it's a bit
                        too heavy to carry around all day.""</p></td>
                <td>26 Apr, 2025 <small class=""text-muted"">10:00 AM</small></td>
                <td><span class=""badge badge-soft-warning fs-xxs"">Pending</span></td>
                <td><div class=""d-flex justify-content-center gap-1""><a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-eye fs-lg""></i></a>
                    <a href=""#"" class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-edit fs-lg""></i></a>
                    <a href=""#"" data-table-delete-row class=""btn btn-light btn-icon btn-sm rounded-circle""><i class=""ti ti-trash fs-lg""></i></a></div></td>
            </tr>
        </tbody>
    </table>
</div>
";

        /// <summary>
        /// Footer holding two empty placeholders for pagination text and controls. The C# puts no
        /// content in either.
        /// </summary>
        private const string FooterMarkup = @"<div class=""card-footer border-0"">
    <div class=""d-flex justify-content-between align-items-center"">
        <div data-table-pagination-info=""reviews""></div>
        <div data-table-pagination></div>
    </div>
</div>";

        /// <summary>
        /// Provided by the framework's dependency injection before any lifecycle method runs. It is
        /// used only in OnAfterRenderAsync, because JS interop is not available while the markup is
        /// first being built.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Assigned by each import in OnAfterRenderAsync, so after the first render it holds the
        /// reference from the last import. No other member reads it.
        /// </summary>
        private IJSObjectReference _module;

        /// <summary>
        /// Builds the whole page tree on every render. Sequence numbers must stay fixed for each
        /// source position, because Blazor's diff matches frames by them between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outermost container; the last CloseElement in this method closes it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            // Breadcrumb child component. Its Title and SubTitle parameters are passed as literal
            // strings, so the breadcrumb never changes between renders.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Reviews");
            builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
            builder.CloseComponent();

            // Row and column wrappers that center the card. They are closed, innermost first, by
            // the closing calls at the end of the method.
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row justify-content-center");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-xxl-10");
            builder.OpenElement(9, "div");
            // The overload with only a name adds a presence-only attribute. No C# reads this
            // marker or the page-size attribute after it; both are left in the DOM for page
            // scripts.
            builder.AddAttribute(10, "data-table");
            // Starting page size as a string. It must equal one of RowsPerPageOptions, or the
            // select will show a value the table is not using.
            builder.AddAttribute(11, "data-table-rows-per-page", "5");
            builder.AddAttribute(12, "class", "card");
            // Raw markup is inserted without encoding and is not diffed element by element.
            // Because the constant never changes, each re-render produces an identical frame and
            // Blazor leaves these DOM nodes alone.
            builder.AddMarkupContent(13, SummaryMarkup);

            // Toolbar header: the search markup goes first, then a flex group holding the
            // page-size select and both dropdowns. The CloseElement at 286 ends this header.
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card-header border-light d-flex align-items-center justify-content-between flex-wrap gap-2");
            builder.AddMarkupContent(16, SearchMarkup);

            // Flex group that keeps the select, export menu and filter menu on one line; it is
            // closed at 285.
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "d-flex align-items-center gap-2");
            builder.OpenElement(19, "div");
            // The select is wrapped in its own div (opened at 270) so it can be closed before the
            // markup siblings are added.
            builder.OpenElement(20, "select");
            builder.AddAttribute(21, "data-table-set-rows-per-page");
            builder.AddAttribute(22, "class", "form-select form-control my-1 my-md-0");
            // Each pass reuses sequence numbers 23 to 25. This is right because they name one
            // source position repeated in a loop, not different positions. With the four entries,
            // the loop emits four option elements, from "5" to "20".
            foreach (var rowsPerPage in RowsPerPageOptions)
            {
                // Value and text are the same string, so a script reading either the option value
                // or its label gets the same page size.
                builder.OpenElement(23, "option");
                builder.AddAttribute(24, "value", rowsPerPage);
                builder.AddContent(25, rowsPerPage);
                builder.CloseElement();
            }
            // Closes the select, and the next call closes its wrapping div, before the two
            // dropdown blocks are added as siblings.
            builder.CloseElement();
            builder.CloseElement();
            // The export and filter menus follow the select inside the same flex group, in this
            // order.
            builder.AddMarkupContent(26, ExportMenuMarkup);
            builder.AddMarkupContent(27, FilterMenuMarkup);
            builder.CloseElement();
            builder.CloseElement();

            // The table and footer are added straight into the card after the header, so they are
            // siblings of the summary and toolbar within the card div.
            builder.AddMarkupContent(28, TableMarkup);
            builder.AddMarkupContent(29, FooterMarkup);

            // These four closes pair with the card div, the column div, the row div and the
            // container div, in that order. Any element added above needs its own close, or every
            // later sibling would nest one level too deep.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // After render
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only after the first render, so the scripts are imported and the setup
            // functions called once per component instance. Later renders skip all interop.
            if (firstRender)
            {
                // Dynamic import loads and runs the module's top-level code. Awaiting it before
                // the next call keeps that code ahead of the setup call.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
                // InvokeVoidAsync on the runtime, not on the module reference, resolves the name
                // from the global scope. This call therefore depends on a global function of this
                // name existing once the import above has finished.
                await JsRuntime.InvokeVoidAsync("loadCustomTable");

                // Second import, done only after the table setup call has completed. Assigning to
                // _module replaces the reference from the first import.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/ecommerce-reviews.js");
                // Same global-name lookup as for the table setup, run after the reviews script has
                // loaded.
                await JsRuntime.InvokeVoidAsync("loadEcommerceReviews");

                // The last two global calls run after both page scripts are set up. Any of these
                // calls throws JSException if the browser has no function by that name, and the
                // rest of the method is skipped.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Nested attribute that returns the interactive server render mode. Because it is nested,
        /// the [InteractiveServerRenderMode] attribute on this class resolves to this type.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// InteractiveServer comes from the static import of RenderMode at the top of the file,
            /// so no qualifying class name is needed.
            /// </summary>
            public override IComponentRenderMode Mode => InteractiveServer;
        }
    }
}
