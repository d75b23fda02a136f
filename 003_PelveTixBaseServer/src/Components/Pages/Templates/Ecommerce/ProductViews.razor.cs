/*
 * Renders an e-commerce product views page at a fixed route: a breadcrumb component, then one
 * constant HTML block holding a product table with ten sample rows, search, filters and paging
 * controls. Blazor only emits this markup. The search, sort, filter, paging, row selection and
 * charts are hooks for browser scripts, which find them through the data-table and data-chart
 * attributes. After the first interactive render, OnAfterRenderAsync imports two script modules
 * and then calls four global functions in a fixed order, so the table already exists in the DOM
 * when the scripts run. Nothing in the component changes its own state, so any later render
 * rebuilds the same tree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;
using PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce;

/// <summary>
/// The route makes this the component served at that path. The interactive server render mode keeps
/// it alive on a server circuit, which OnAfterRenderAsync and its JS interop calls depend on.
/// During prerendering there is no such connection and OnAfterRenderAsync is not called.
/// </summary>
[Route("/blazor/templates/ecommerce-product-views")]
[RenderModeInteractiveServer]
public class ProductViews : ComponentBase
{
    /// <summary>
    /// Filled by dependency injection before any lifecycle method runs, so OnAfterRenderAsync can
    /// use it. The default! initializer only silences the nullable warning; the property holds no
    /// usable value before injection.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;
    /// <summary>
    /// Holds the reference returned by the most recent dynamic import. It is default! until the
    /// first render completes. After that it refers to the custom-table module, because the second
    /// import overwrites the first result. The page functions are still called through JsRuntime,
    /// not through this reference.
    /// </summary>
    private IJSObjectReference _module = default!;

    /// <summary>
    /// Builds the render tree by hand instead of from Razor markup. The integers are sequence
    /// numbers that Blazor's diff uses to match frames between renders. They must stay constant
    /// literals, rising in source order, and must not be computed at runtime, or the diff can pair
    /// the wrong frames and rebuild or corrupt the output.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The outer container div. The breadcrumb and the markup block are both its children, so
        // this element must stay open until the final CloseElement call.
        builder.OpenElement(0, "div");
        // An attribute must be added straight after its OpenElement and before any child content.
        // Moving this call below the component would make the builder throw.
        builder.AddAttribute(1, "class", "container-fluid");

        // Opens the shared breadcrumb component as a child frame. Its parameters must be set
        // between this call and CloseComponent.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Passed by name as a string, so it must match a parameter property on PageBreadcrumb
        // exactly. Blazor checks the name only at runtime, when it assigns the parameters.
        builder.AddComponentParameter(3, "Title", "Product Views");
        // Also matched by name at runtime. Here it is the second level of the breadcrumb.
        builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
        // Ends the component frame. Omitting it would leave the frame open, and the following
        // markup would be nested inside the breadcrumb's parameters.
        builder.CloseComponent();

        // Inserts the whole table as one raw markup frame. Blazor does not track the elements
        // inside it, so scripts can change that DOM freely. Because the string is constant, later
        // diffs compare equal and leave the script-altered DOM in place.
        builder.AddMarkupContent(5, ContentMarkup);

        // Closes the container div opened at sequence 0, balancing the tree.
        builder.CloseElement();
    }

    /// <summary>
    /// A C# raw string literal. Quotes and markup inside need no escaping, and the common leading
    /// indentation is trimmed by the closing delimiter's position. The attributes act as script
    /// hooks. data-table marks the card that holds the table. data-table-search,
    /// data-table-delete-selected, data-table-set-rows-per-page, data-table-select-all and the two
    /// pagination divs are controls inside it. The range-filter select and the Orders header share
    /// the name performance. Sortable headers with a value, product and rating, match the data-sort
    /// links in each row. The initial rows-per-page value of 8 is not one of the dropdown options
    /// 5, 10, 15 and 20, and with ten rows it splits into pages of 8 and 2 if applied as a page
    /// size. Each row's last cell is an empty apex chart div, alternating between bar and line from
    /// the first row down. It is empty in the markup, so any chart must be drawn into it in the
    /// browser.
    /// </summary>
    private const string ContentMarkup = """
        <div class="row justify-content-center">
            <div class="col-xxl-10">
                <div data-table data-table-rows-per-page="8" class="card">
                    <div class="card-header border-light justify-content-between">
                        <div class="d-flex gap-2">
                            <div class="app-search">
                                <input data-table-search type="search" class="form-control" placeholder="Search report...">
                                <i data-lucide="search" class="app-search-icon text-muted"></i>
                            </div>
                            <button data-table-delete-selected class="btn btn-danger d-none">Delete</button>
                        </div>

                        <div class="d-flex align-items-center gap-2">
                            <span class="me-2 fw-semibold">Filter By:</span>

                            <div class="app-search">
                                <select data-table-range-filter="performance" class="form-select form-control my-1 my-md-0">
                                    <option value="All">Sales Performance</option>
                                    <option value="1000+">Top Selling</option>
                                    <option value="1-1000">Low Selling</option>
                                    <option value="0">No Sales</option>
                                </select>
                                <i data-lucide="trending-up" class="app-search-icon text-muted"></i>
                            </div>

                            <div>
                                <select data-table-set-rows-per-page class="form-select form-control my-1 my-md-0">
                                    <option value="5">5</option>
                                    <option value="10">10</option>
                                    <option value="15">15</option>
                                    <option value="20">20</option>
                                </select>
                            </div>
                        </div>
                    </div>

                    <div class="table-responsive">
                        <table class="table table-custom table-centered table-select table-hover w-100 mb-0">
                            <thead class="bg-light align-middle bg-opacity-25 thead-sm">
                                <tr class="text-uppercase fs-xxs">
                                    <th class="ps-3" style="width: 1%;"><input data-table-select-all class="form-check-input form-check-input-light fs-14 mt-0" type="checkbox" id="select-all-products" value="option"></th>
                                    <th data-table-sort="product">Product</th>
                                    <th data-table-sort>SKU</th>
                                    <th data-table-sort>Price</th>
                                    <th data-table-sort="rating">Rating</th>
                                    <th data-table-sort>Views</th>
                                    <th data-table-sort data-column="performance">Orders</th>
                                    <th data-table-sort>Conversation</th>
                                    <th style="width: 1%;">Report</th>
                                </tr>
                            </thead>
                            <tbody>
                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/2.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Smart Fitness Watch</a></h5></div></div></td>
                                    <td>FW-54201</td>
                                    <td>$129.99</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span>
                                            <span class="ti ti-star-filled"></span>
                                            <span class="ti ti-star-filled"></span>
                                            <span class="ti ti-star-filled"></span>
                                            <span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(54)</a></span></td>
                                    <td>45.2k</td>
                                    <td>820</td>
                                    <td>7.3%</td>
                                    <td><div data-chart="apex" data-chart-type="bar"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/3.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Portable Bluetooth Speaker</a></h5></div></div></td>
                                    <td>BS-20894</td>
                                    <td>$79.50</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span>
                                            <span class="ti ti-star-filled"></span>
                                            <span class="ti ti-star-filled"></span>
                                            <span class="ti ti-star"></span>
                                            <span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(31)</a></span></td>
                                    <td>28.9k</td>
                                    <td>410</td>
                                    <td>5.8%</td>
                                    <td><div data-chart="apex" data-chart-type="line"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/4.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Gaming Mouse</a></h5></div></div></td>
                                    <td>GM-77215</td>
                                    <td>$49.99</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(67)</a></span></td>
                                    <td>22.4k</td>
                                    <td>340</td>
                                    <td>6.4%</td>
                                    <td><div data-chart="apex" data-chart-type="bar"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/5.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Noise Cancelling Headphones</a></h5></div></div></td>
                                    <td>NC-88321</td>
                                    <td>$199.00</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(128)</a></span></td>
                                    <td>60.1k</td>
                                    <td>1500</td>
                                    <td>9.8%</td>
                                    <td><div data-chart="apex" data-chart-type="line"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/6.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">4K Action Camera</a></h5></div></div></td>
                                    <td>AC-90763</td>
                                    <td>$249.99</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(94)</a></span></td>
                                    <td>18.9k</td>
                                    <td>610</td>
                                    <td>6.0%</td>
                                    <td><div data-chart="apex" data-chart-type="bar"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/7.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Wireless Charger Pad</a></h5></div></div></td>
                                    <td>WC-23815</td>
                                    <td>$39.95</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star"></span><span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(41)</a></span></td>
                                    <td>12.3k</td>
                                    <td>220</td>
                                    <td>4.1%</td>
                                    <td><div data-chart="apex" data-chart-type="line"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/8.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Mechanical Keyboard</a></h5></div></div></td>
                                    <td>MK-48519</td>
                                    <td>$89.00</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(77)</a></span></td>
                                    <td>30.5k</td>
                                    <td>540</td>
                                    <td>7.2%</td>
                                    <td><div data-chart="apex" data-chart-type="bar"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/9.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Drone with Camera</a></h5></div></div></td>
                                    <td>DR-61208</td>
                                    <td>$399.00</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(189)</a></span></td>
                                    <td>75.9k</td>
                                    <td>1900</td>
                                    <td>10.2%</td>
                                    <td><div data-chart="apex" data-chart-type="line"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/10.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Smart Home Hub</a></h5></div></div></td>
                                    <td>SH-30051</td>
                                    <td>$149.99</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star"></span><span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(58)</a></span></td>
                                    <td>21.7k</td>
                                    <td>470</td>
                                    <td>5.5%</td>
                                    <td><div data-chart="apex" data-chart-type="bar"></div></td>
                                </tr>

                                <tr>
                                    <td class="ps-3"><input class="form-check-input form-check-input-light fs-14 product-item-check mt-0" type="checkbox" value="option"></td>
                                    <td><div class="d-flex align-items-center"><div class="avatar-md me-3"><img src="/base/inspinia-blazor/images/products/1.png" alt="Product" class="img-fluid rounded"></div>
                                        <div><h5 class="mb-0"><a data-sort="product" href="ecommerce-product-details" class="link-reset">Mini Projector</a></h5></div></div></td>
                                    <td>MP-12081</td>
                                    <td>$219.00</td>
                                    <td><span class="text-warning"><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star-filled"></span><span class="ti ti-star"></span><span class="ti ti-star"></span></span>
                                        <span class="ms-1"><a href="ecommerce-reviews" data-sort="rating" class="link-reset fw-semibold">(35)</a></span></td>
                                    <td>15.9k</td>
                                    <td>310</td>
                                    <td>4.7%</td>
                                    <td><div data-chart="apex" data-chart-type="line"></div></td>
                                </tr>
                            </tbody>
                        </table>
                    </div>

                    <div class="card-footer border-0">
                        <div class="d-flex justify-content-between align-items-center">
                            <div data-table-pagination-info="products"></div>
                            <div data-table-pagination></div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
        """;

    /// <summary>
    /// Runs after Blazor has applied a render to the DOM. The firstRender guard means the scripts
    /// load once per component instance, after the table markup exists, and are not imported again
    /// on later renders. Each call is awaited in turn, so a failed import or a throwing function
    /// stops the remaining steps and surfaces as an exception from this method.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
	{
	    // Res skripts particular to this page here.
		if (firstRender)
		{
            // The import call resolves the path in the browser and loads the module there, running
            // its top-level code. Awaiting it ensures that code has finished before the next call
            // names a function.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/ecommerce-product-views.js");
            // Invoked on JsRuntime, not on the module reference, so loadProductViews is looked up
            // from the browser's global window scope. The imported script must therefore make that
            // name reachable globally, or this call throws.
            await JsRuntime.InvokeVoidAsync("loadProductViews");
            
            // Load the custom table script as well.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            // Same pattern as the first pair: the custom-table module is loaded first, and then
            // its entry point is looked up globally. It runs after loadProductViews, so anything
            // that function changed in the table DOM is already in place.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");

            // Load basic features of the script. Avoid to use the same function name in custom table.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // The last two calls also go through the global scope with no arguments. They come
            // after both page scripts, so they act on a DOM the table scripts have already
            // prepared.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
	}
}
