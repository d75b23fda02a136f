/*
 * Serves a fixed ecommerce product-details page as an interactive server component. The page is a
 * breadcrumb header followed by one large block of literal HTML. BuildRenderTree emits the
 * breadcrumb and inserts the HTML. After the first interactive render, OnAfterRenderAsync calls
 * two global JavaScript functions in order, so that client scripts run against markup that is
 * already in the DOM. Nothing on the page is bound to data, and no field changes after
 * construction, so every render produces the same output.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce;

    /// <summary>
    /// The route template has no parameters, so this path is the only one that reaches the
    /// component. Any link or menu entry pointing here must use exactly this path.
    /// </summary>
    [Route("/blazor/templates/ecommerce-product-details")]
    [ProductDetails.InteractiveServerRenderMode]
    public class ProductDetails : ComponentBase
{
    /// <summary>
    /// The HTML is a raw string literal, so the compiler strips leading indentation up to the
    /// column of the closing quotes and no quote or brace needs escaping. Every figure here is a
    /// fixed literal: price, discount, stock, review counts and bar widths are not calculated from
    /// one another. Changing one figure does not update any related figure. The Bootstrap and
    /// data-table attributes have no effect in Blazor itself; they only matter to client scripts.
    /// In the carousel, each indicator's data-bs-slide-to is the zero-based position of its slide,
    /// so four slides map to 0 to 3. Adding a fifth slide needs a matching button with
    /// data-bs-slide-to="4" and data-bs-target pointing at the same carousel id. The review table
    /// lists five rows, the same number as its data-table-rows-per-page value.
    /// </summary>
    private const string ContentMarkup = """
        <div class="row"><div class="col-12"><div class="card"><div class="card-body"><div class="row">
            <div class="col-xl-4"><div class="card card-top-sticky border-0"><div class="card-body p-0">
                <div id="carouselExampleFade" class="carousel slide carousel-fade" data-bs-ride="carousel">
                    <div class="carousel-inner bg-light bg-opacity-25 border border-light border-dashed rounded-3" role="listbox">
                        <div class="carousel-item text-center active"><img src="/base/inspinia-blazor/images/products/single-1.png" alt="" class="img-fluid"></div>
                        <div class="carousel-item text-center"><img src="/base/inspinia-blazor/images/products/single-2.png" alt="" class="img-fluid"></div>
                        <div class="carousel-item text-center"><img src="/base/inspinia-blazor/images/products/single-3.png" alt="" class="img-fluid"></div>
                        <div class="carousel-item text-center"><img src="/base/inspinia-blazor/images/products/single-4.png" alt="" class="img-fluid"></div>
                    </div>
                    <div class="carousel-indicators m-0 mt-3 d-lg-flex d-none position-static h-100 rounded gap-2">
                        <button type="button" data-bs-target="#carouselExampleFade" data-bs-slide-to="0" aria-current="true" aria-label="Slide 1" class="h-auto rounded bg-light-subtle border active" style="width: auto !important;"><img src="/base/inspinia-blazor/images/products/single-1.png" class="d-block avatar-xl" alt="indicator-img"></button>
                        <button type="button" data-bs-target="#carouselExampleFade" data-bs-slide-to="1" aria-label="Slide 2" class="h-auto rounded bg-light-subtle border" style="width: auto !important;"><img src="/base/inspinia-blazor/images/products/single-2.png" class="d-block avatar-xl" alt="indicator-img"></button>
                        <button type="button" data-bs-target="#carouselExampleFade" data-bs-slide-to="2" aria-label="Slide 3" class="h-auto rounded bg-light-subtle border" style="width: auto !important;"><img src="/base/inspinia-blazor/images/products/single-3.png" class="d-block avatar-xl" alt="indicator-img"></button>
                        <button type="button" data-bs-target="#carouselExampleFade" data-bs-slide-to="3" aria-label="Slide 4" class="h-auto rounded bg-light-subtle border" style="width: auto !important;"><img src="/base/inspinia-blazor/images/products/single-4.png" class="d-block avatar-xl" alt="indicator-img"></button>
                    </div>
                </div>
                <div class="text-center my-3"><a href="ecommerce-add-products" class="btn btn-light me-1"><i class="ti ti-pencil fs-lg me-1"></i> Edit</a>
                    <a href="ecommerce-add-products" class="btn btn-danger"><i class="ti ti-circle-dashed-x fs-lg me-1"></i> Delisting</a></div>
            </div></div></div>

            <div class="col-xl-8"><div class="p-4">
                <div class="d-flex align-items-center justify-content-between"><div><span class="badge bg-success-subtle text-success px-2 py-1 fs-base rounded-pill">In Stock</span></div>
                    <div class="flex-grow-1 d-inline-flex align-items-center justify-content-end fs-lg"><span class="ti ti-star-filled text-warning"></span>
                        <span class="ti ti-star-filled text-warning"></span>
                        <span class="ti ti-star-filled text-warning"></span>
                        <span class="ti ti-star-filled text-warning"></span>
                        <span class="ti ti-star-filled text-warning"></span>
                        <span class="ms-1 fs-base"><a href="ecommerce-reviews" class="link-reset fw-medium">(859 Reviews)</a></span></div></div>
                <div class="mt-3 mb-5"><h4 class="fs-xl">Monterey Velvet Blue Luxury Relaxation Single Seater Sofa</h4></div>

                <div class="row mb-4"><div class="col-md-4 col-xl-3"><h6 class="mb-1 text-muted text-uppercase">SKU:</h6>
                        <p class="fw-medium mb-0">SOFA-10058</p></div>
                    <div class="col-md-4 col-xl-3"><h6 class="mb-1 text-muted text-uppercase">Category:</h6>
                        <p class="fw-medium mb-0">Furniture</p></div>
                    <div class="col-md-4 col-xl-3"><h6 class="mb-1 text-muted text-uppercase">Stock:</h6>
                        <p class="fw-medium mb-0">128</p></div>
                    <div class="col-md-4 col-xl-3"><h6 class="mb-1 text-muted text-uppercase">Published:</h6>
                        <p class="fw-medium mb-0">28 Apr, 2025 <small class="text-muted">10:15 AM</small></p></div></div>

                <div class="row mb-4"><div class="col-md-4 col-xl-3"><h6 class="mb-1 text-muted text-uppercase">Orders:</h6>
                        <p class="fw-medium mb-0">5028</p></div>
                    <div class="col-md-4 col-xl-3"><h6 class="mb-1 text-muted text-uppercase">Revenue:</h6>
                        <p class="fw-medium mb-0">$20,886.25</p></div></div>

                <h3 class="text-muted d-flex align-items-center gap-2 mb-4"><small class="text-decoration-line-through">$899.00</small>
                    <span class="fw-bold text-danger">$764.15</span>
                    <small>(22%)</small></h3>

                <h5 class="text-uppercase text-muted fs-xs mb-2">Product Info:</h5>

                <p>Relax in style with the Azure Comfort Single Sofa. Crafted with premium materials and a rich blue fabric, this single-seater is designed for both luxury and durability. Its sleek, modern profile fits perfectly in living rooms, reading nooks, or stylish lounges.</p>
                <p>Experience superior comfort with its deep cushioning and supportive backrest. The finely tailored upholstery and sturdy wood frame ensure long-lasting beauty and relaxation for years to come.</p>

                <h6 class="mt-3 fs-base">Details :</h6>
                <ul class="d-flex flex-column gap-1 mb-3"><li>Solid Mahogany frame from certified sustainable sources.</li>
                    <li>Upholstered in premium blue fabric.</li>
                    <li>Available with matte or polished wood finishes.</li>
                    <li>High-density foam seat and back for exceptional comfort.</li></ul>

                <a href="#!" class="link-primary fw-semibold">Read More...</a>

                <div data-table data-table-rows-per-page="5" class="card mt-5 border-dashed border-light"><div class="card-header border-light"><h4 class="card-title">Manage Reviews</h4></div>

                    <div class="card-header p-0 d-block"><div class="row align-items-center g-0">
                        <div class="col-xl-7"><div class="d-flex align-items-center gap-4 p-4"><img src="/base/inspinia-blazor/images/ratings.svg" alt="Product" height="80">
                            <div><h3 class="text-primary d-flex align-items-center gap-2 mb-2 fw-bold">4.92 <i class="ti ti-star-filled"></i></h3>
                                <p class="mb-2">Based on 245 verified reviews</p>
                                <p class="pe-2 h6 text-muted mb-2 lh-base">Feedback collected from real customers who purchased our templates</p>
                                <span class="badge badge-label text-bg-success">+12 new this week</span></div></div></div>
                        <div class="col-xl-5"><div class="p-3">
                            <div class="d-flex align-items-center gap-2 mb-2"><div class="flex-shrink-0" style="width: 50px;">5 Star</div>
                                <div class="progress w-100 bg-label-primary" style="height:8px;"><div class="progress-bar bg-primary" role="progressbar" style="width: 85%;" aria-valuenow="85" aria-valuemin="0" aria-valuemax="100"></div></div>
                                <div class="flex-shrink-0 text-end" style="width: 30px;"><span class="badge text-bg-light">128</span></div></div>
                            <div class="d-flex align-items-center gap-2 mb-2"><div class="flex-shrink-0" style="width: 50px;">4 Star</div>
                                <div class="progress w-100 bg-label-primary" style="height:8px;"><div class="progress-bar bg-primary" role="progressbar" style="width: 10%;" aria-valuenow="10" aria-valuemin="0" aria-valuemax="100"></div></div>
                                <div class="flex-shrink-0 text-end" style="width: 30px;"><span class="badge text-bg-light">37</span></div></div>
                            <div class="d-flex align-items-center gap-2 mb-2"><div class="flex-shrink-0" style="width: 50px;">3 Star</div>
                                <div class="progress w-100 bg-label-primary" style="height:8px;"><div class="progress-bar bg-primary" role="progressbar" style="width: 3%;" aria-valuenow="3" aria-valuemin="0" aria-valuemax="100"></div></div>
                                <div class="flex-shrink-0 text-end" style="width: 30px;"><span class="badge text-bg-light">15</span></div></div>
                            <div class="d-flex align-items-center gap-2 mb-2"><div class="flex-shrink-0" style="width: 50px;">2 Star</div>
                                <div class="progress w-100 bg-label-primary" style="height:8px;"><div class="progress-bar bg-primary" role="progressbar" style="width: 1%;" aria-valuenow="1" aria-valuemin="0" aria-valuemax="100"></div></div>
                                <div class="flex-shrink-0 text-end" style="width: 30px;"><span class="badge text-bg-light">7</span></div></div>
                            <div class="d-flex align-items-center gap-2"><div class="flex-shrink-0" style="width: 50px;">1 Star</div>
                                <div class="progress w-100 bg-label-primary" style="height:8px;"><div class="progress-bar bg-primary" role="progressbar" style="width: 1%;" aria-valuenow="1" aria-valuemin="0" aria-valuemax="100"></div></div>
                                <div class="flex-shrink-0 text-end" style="width: 30px;"><span class="badge text-bg-light">2</span></div></div>
                        </div></div>
                    </div></div>

                    <div class="table-responsive"><table class="table table-custom table-centered table-select table-hover w-100 mb-0"><thead class="bg-light align-middle bg-opacity-25"><tr class="text-uppercase fs-xxs"><th>Reviewer</th>
                                <th style="width: 18rem;">Review</th>
                                <th data-table-sort>Date</th>
                                <th data-table-sort>Status</th>
                                <th class="text-center" style="width: 1%;">Actions</th></tr></thead>
                        <tbody>
                            <tr><td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="avatar-8" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-sm mb-0 lh-base">Nora Vale</h5>
                                            <p class="text-muted fs-xs mb-0">nora.vale@gadgets.example</p></div></div></td>
                                <td><span class="text-warning fs-lg"><span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span></span>
                                    <h5 class="mt-2">Great product, would buy again!</h5>
                                    <p class="text-muted fst-italic mb-0">"These earbuds are amazing, the sound quality is top-notch. Totally worth the price!"</p></td>
                                <td>22 Apr, 2025 <small class="text-muted">04:10 PM</small></td>
                                <td><span class="badge badge-soft-success fs-xxs">Published</span></td>
                                <td><div class="d-flex justify-content-center gap-1"><a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="avatar-6" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-sm mb-0 lh-base">Peter Holm</h5>
                                            <p class="text-muted fs-xs mb-0">peter.holm@wellness.example</p></div></div></td>
                                <td><span class="text-warning fs-lg"><span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-half-filled"></span></span>
                                    <h5 class="mt-2">Decent, but overpriced</h5>
                                    <p class="text-muted fst-italic mb-0">"It does the job, but I feel like it's a little expensive for what it offers."</p></td>
                                <td>23 Apr, 2025 <small class="text-muted">02:20 PM</small></td>
                                <td><span class="badge badge-soft-warning fs-xxs">Pending</span></td>
                                <td><div class="d-flex justify-content-center gap-1"><a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt="avatar-3" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-sm mb-0 lh-base">Clara Finch</h5>
                                            <p class="text-muted fs-xs mb-0">clara.finch@homegoods.example</p></div></div></td>
                                <td><span class="text-warning fs-lg"><span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span></span>
                                    <h5 class="mt-2">Amazing quality!</h5>
                                    <p class="text-muted fst-italic mb-0">"The TV has incredible picture quality. Totally worth the investment!"</p></td>
                                <td>24 Apr, 2025 <small class="text-muted">09:15 AM</small></td>
                                <td><span class="badge badge-soft-success fs-xxs">Published</span></td>
                                <td><div class="d-flex justify-content-center gap-1"><a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="avatar-2" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-sm mb-0 lh-base">Jonas Reed</h5>
                                            <p class="text-muted fs-xs mb-0">jonas.reed@phones.example</p></div></div></td>
                                <td><span class="text-warning fs-lg"><span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span></span>
                                    <h5 class="mt-2">Perfect phone, highly recommended!</h5>
                                    <p class="text-muted fst-italic mb-0">"The camera is amazing and the performance is smooth. Definitely the best smartphone I have used!"</p></td>
                                <td>25 Apr, 2025 <small class="text-muted">11:30 AM</small></td>
                                <td><span class="badge badge-soft-success fs-xxs">Published</span></td>
                                <td><div class="d-flex justify-content-center gap-1"><a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>

                            <tr><td><div class="d-flex justify-content-start align-items-center gap-2"><div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="avatar-4" class="img-fluid rounded-circle"></div>
                                        <div><h5 class="text-nowrap fs-sm mb-0 lh-base">Liam Ortiz</h5>
                                            <p class="text-muted fs-xs mb-0">liam.ortiz@games.example</p></div></div></td>
                                <td><span class="text-warning fs-lg"><span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-filled"></span>
                                        <span class="ti ti-star-half-filled"></span></span>
                                    <h5 class="mt-2">Great for gaming but heavy</h5>
                                    <p class="text-muted fst-italic mb-0">"The performance is amazing, but it's a bit too heavy to carry around all day."</p></td>
                                <td>26 Apr, 2025 <small class="text-muted">10:00 AM</small></td>
                                <td><span class="badge badge-soft-warning fs-xxs">Pending</span></td>
                                <td><div class="d-flex justify-content-center gap-1"><a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                        <a href="#" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a></div></td></tr>
                        </tbody></table></div>
                    <div class="card-footer border-0"><div class="d-flex justify-content-between align-items-center"><div data-table-pagination-info="reviews"></div>
                            <div data-table-pagination></div></div></div>
                </div>
            </div></div>
        </div></div></div></div></div>
        """;

    /// <summary>
    /// The framework sets this property from dependency injection before any lifecycle method runs,
    /// so it is not null when OnAfterRenderAsync uses it. It has no initializer and nothing else
    /// assigns it.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Builds the whole tree on every render. With no parameters or mutable state, each render
    /// yields identical frames, and the diff finds nothing to change after the first.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers 0 to 6 are literal constants tied to each call site, and Blazor's
        // diffing uses them to match frames between renders. They must stay fixed per call and
        // increase in source order, and must never be computed at run time or reused across
        // different calls.
        builder.OpenElement(0, "div");
        // Attributes of an element must be added right after OpenElement and before any child
        // frame. Moving this call below the component or markup calls would make the builder
        // throw.
        builder.AddAttribute(1, "class", "container-fluid");
        // Opens a child PageBreadcrumb component inside the container div. Its parameters must
        // follow before the matching CloseComponent.
        builder.OpenComponent<PageBreadcrumb>(2);
        // Parameters are passed by name as strings, so they must match parameter properties that
        // PageBreadcrumb declares. A misspelled name is only found when parameters are set at run
        // time, not at compile time. Here Title becomes "Product Details" and SubTitle becomes
        // "Ecommerce".
        builder.AddComponentParameter(3, "Title", "Product Details");
        builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
        // Ends the breadcrumb component frame. Without it, the markup added next would be treated
        // as child content of the component instead of a sibling inside the div.
        builder.CloseComponent();
        // Emits only line breaks and spaces between the breadcrumb and the page body, so it
        // changes whitespace in the output and nothing else.
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // AddMarkupContent inserts the string as raw HTML without encoding it, and Blazor treats
        // it as a single opaque frame rather than diffing its inner elements. Content placed in
        // this constant is therefore never escaped, and a change to any part of it replaces the
        // whole block.
        builder.AddMarkupContent(6, ContentMarkup);
        // Closes the container div opened first, which keeps the builder's element stack balanced.
        // A missing or extra close call makes rendering fail.
        builder.CloseElement();
    }

    /// <summary>
    /// Runs only during interactive rendering, after the rendered output has been applied to the
    /// browser DOM. That is why script calls that look up elements from the markup above are placed
    /// here and not in an earlier lifecycle method.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Limits the script calls to the first interactive render, so a later re-render of the
        // same instance does not run them again. A fresh instance, for example after navigating
        // away and back, gets its own first render and runs them once more.
        if (firstRender)
        {
            // InvokeVoidAsync looks up the identifier on the browser's global object and ignores
            // any return value. If no such function exists, or it throws, the awaited call raises
            // a JSException that leaves this method, and loadApps below is then not called.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            // Because the previous call is awaited, this one starts only after loadConfig has
            // completed on the client. Any script in loadApps that depends on work from loadConfig
            // can rely on that order, and reversing or parallelising the two calls would remove
            // it.
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A private nested attribute lets the class carry its render mode as a compile-time attribute.
    /// It is sealed and used only by the attribute on ProductDetails.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Returns the framework's predefined InteractiveServer mode, so the page runs over a
        /// server connection and UI events and JS interop travel through it.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
