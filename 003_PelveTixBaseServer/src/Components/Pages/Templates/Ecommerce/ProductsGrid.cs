#pragma warning disable 1591

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Components;
    using global::Microsoft.JSInterop;
    /// <summary>
    /// Makes the component a routable page at this absolute path. The path is a literal, so any
    /// link or menu entry elsewhere that points here must use exactly this string. There is no
    /// route parameter, so the page always renders the same content whatever the query string
    /// holds.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/templates/ecommerce-products-grid")]
    [ProductsGrid.InteractiveServerRenderModeAttribute]
    public class ProductsGrid : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Holds the script module reference returned by the dynamic import in OnAfterRenderAsync.
        /// It stays null until that import completes, which happens only on the first interactive
        /// render. It is never null after a successful first render, and nothing here reassigns it
        /// afterwards.
        /// </summary>
        private IJSObjectReference _module;
        #pragma warning disable 1998
        /// <summary>
        /// Describes the whole page as render frames. Literal sequence numbers 0 through 7 mark
        /// each frame's place in the source. Blazor's diff pairs the frames of one render with the
        /// next by these numbers, so they must stay constant and in increasing order; computing
        /// them or reusing one would make the diff match the wrong frames. The method reads no
        /// state, so every render yields the same frames and a re-render leaves the browser DOM
        /// alone. That matters because script later changes elements inside the markup.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Opens the outer fluid container that wraps the breadcrumb, the toolbar and the
            // filter-plus-grid row. CloseElement at the end of the method balances it. Every Open
            // call needs a matching Close in the same order, or the frame tree is malformed.
            __builder.OpenElement(0, "div");
            // Attributes must be added right after OpenElement and before any child content.
            // Adding this class after a child frame would throw when the tree is built.
            __builder.AddAttribute(1, "class", "container-fluid");
            // Embeds the shared breadcrumb header as a child component. Blazor creates and manages
            // it, and it renders from the two parameters set below.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            // Parameter names are matched at runtime against the breadcrumb's public parameter
            // properties. A name the child does not declare throws when its parameters are set, so
            // renaming that property means changing this string too.
            __builder.AddComponentParameter(3, "Title", "Products Grid");
            // Same name-matching rule as Title. The value is a plain string literal, so the
            // subtitle never changes between renders.
            __builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
            // Ends the breadcrumb's parameter list. Frames added after this belong to the outer
            // div again, not to the component.
            __builder.CloseComponent();
            // Adds a raw line break and indentation between the breadcrumb and the toolbar markup.
            // It affects only whitespace in the output HTML, which can change inline spacing but
            // has no other effect.
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Inserts the toolbar as raw, unescaped HTML, and Blazor treats the whole string as
            // one frame. The hamburger button shows only below the lg breakpoint. Its
            // data-bs-target and aria-controls values must match, character for character, the id
            // of the offcanvas sidebar in the next block, or the toggle opens nothing. The product
            // total in the heading is literal text and is not derived from the cards. The three
            // links use relative hrefs, so the browser resolves them against the document base
            // URL, not against this page's route path.
            __builder.AddMarkupContent(6, @"<div class=""row mb-2""><div class=""col-lg-12""><form class=""bg-light-subtle rounded border p-3""><div class=""d-flex flex-wrap justify align-items-center gap-3""><div class=""d-lg-none d-flex gap-2""><button class=""btn btn-default btn-icon"" type=""button"" data-bs-toggle=""offcanvas"" data-bs-target=""#productFillterOffcanvas"" aria-controls=""productFillterOffcanvas""><i class=""ti ti-menu-2 fs-lg""></i></button></div>
                    <h3 class=""mb-0 fs-xl flex-grow-1"">952 Products</h3>

                    <div class=""d-flex gap-1""><a href=""ecommerce-products-grid"" class=""btn btn-primary btn-icon""><i data-lucide=""layout-grid"" class=""fs-lg""></i></a>
                        <a href=""ecommerce-products"" class=""btn btn-soft-primary btn-icon""><i data-lucide=""list"" class=""fs-lg""></i></a>
                        <a href=""ecommerce-add-product"" class=""btn btn-danger ms-1""><i data-lucide=""plus"" class=""fs-sm me-2""></i> Add Product
                        </a></div></div></form></div></div>

    ");
            // Holds the filter sidebar, the card grid and the pagination as one raw HTML frame. At
            // lg and wider, the sidebar takes three of twelve columns and the grid takes nine. The
            // search box and all checkboxes have no Blazor bindings or event handlers, so nothing
            // in this class reacts to them. The price area is just an empty div plus two empty low
            // and high boxes, found by id, which script must fill. The card columns step from 1 to
            // 2 at sm, 3 at lg and 4 at xxl. The ninth card is shown only from lg up to just below
            // xxl, so 9 cards make three full rows of 3 there and 8 cards make two full rows of 4
            // at xxl. Each struck-through price and sale price is typed in by hand. For example,
            // 15% off $899.00 removes $134.85, leaving $764.15, so changing a badge means editing
            // its price too. Icon, scrollbar and toggle attributes do nothing unless script
            // processes them.
            __builder.AddMarkupContent(7, @"<div class=""row g-2""><div class=""col-xl-3""><div class=""offcanvas-lg offcanvas-start"" tabindex=""-1"" id=""productFillterOffcanvas""><div class=""card h-100"" data-simplebar><div class=""card-body p-0""><div class=""p-3 border-bottom border-dashed""><div class=""app-search""><input type=""search"" class=""form-control"" placeholder=""Search product name..."">
                                <i data-lucide=""search"" class=""app-search-icon text-muted""></i></div></div>

                        <div class=""p-3 border-bottom border-dashed""><div class=""d-flex mb-2 justify-content-between align-items-center""><h5 class=""mb-0"">Category:</h5>
                                <a href=""javascript: void(0);"" class=""btn btn-link btn-sm px-0 fw-semibold"">View All</a></div>

                            
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""cat-electronics"" class=""form-check-input"">
                                    <label for=""cat-electronics"" class=""form-check-label mb-0"">Electronics</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">8</span></div></div>
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""cat-computers"" class=""form-check-input"">
                                    <label for=""cat-computers"" class=""form-check-label mb-0"">Computers</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">5</span></div></div>
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""cat-home-office"" class=""form-check-input"">
                                    <label for=""cat-home-office"" class=""form-check-label mb-0"">Home & Office</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">6</span></div></div>
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""cat-accessories"" class=""form-check-input"">
                                    <label for=""cat-accessories"" class=""form-check-label mb-0"">Accessories</label></div></div>
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""cat-gaming"" class=""form-check-input"">
                                    <label for=""cat-gaming"" class=""form-check-label mb-0"">Gaming</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">9</span></div></div>
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""cat-mobile"" class=""form-check-input"">
                                    <label for=""cat-mobile"" class=""form-check-label mb-0"">Mobile Phones</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">12</span></div></div>
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""cat-appliances"" class=""form-check-input"">
                                    <label for=""cat-appliances"" class=""form-check-label mb-0"">Appliances</label></div></div></div>

                        <div class=""p-3 border-bottom border-dashed""><div class=""d-flex mb-2 justify-content-between align-items-center""><h5 class=""mb-0"">Brands:</h5>
                                <a href=""javascript: void(0);"" class=""btn btn-link btn-sm px-0 fw-semibold"">View All</a></div>

                            
                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""brand-apple"" class=""form-check-input"">
                                    <label for=""brand-apple"" class=""form-check-label mb-0"">Apple</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">14</span></div></div>

                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""brand-samsung"" class=""form-check-input"">
                                    <label for=""brand-samsung"" class=""form-check-label mb-0"">Samsung</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">20</span></div></div>

                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""brand-sony"" class=""form-check-input"">
                                    <label for=""brand-sony"" class=""form-check-label mb-0"">Sony</label></div></div>

                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""brand-dell"" class=""form-check-input"">
                                    <label for=""brand-dell"" class=""form-check-label mb-0"">Dell</label></div>
                                <div class=""flex-shrink-0""><span class=""badge text-bg-light"">7</span></div></div>

                            <div class=""d-flex align-items-center gap-2 text-muted py-1""><div class=""form-check flex-grow-1""><input type=""checkbox"" id=""brand-hp"" class=""form-check-input"">
                                    <label for=""brand-hp"" class=""form-check-label mb-0"">HP</label></div></div></div> 

                        <div class=""p-3 border-bottom border-dashed""><h5 class=""mb-3"">Price:</h5>

                            <div id=""price-filter"" data-slider-size=""sm""></div>

                            <div class=""d-flex gap-2 align-items-center mt-3""><div class=""form-control form-control-sm text-center"" id=""price-filter-low""></div>
                                <span class=""fw-semibold text-muted"">to</span>
                                <div class=""form-control form-control-sm text-center"" id=""price-filter-high""></div></div></div>

                        <div class=""p-3""><div class=""d-flex mb-3 justify-content-between align-items-center""><h5 class=""mb-0"">Ratings:</h5></div>

                            <div class=""form-check py-1""><input class=""form-check-input"" type=""checkbox"" id=""5-star-rating"">
                                <label for=""5-star-rating"" class=""form-check-label d-block""><span class=""d-flex align-items-center""><span class=""flex-grow-1 d-inline-flex align-items-center""><span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""text-muted ms-1"">5 Stars & Up</span></span>
                                        <span class=""flex-shrink-0""><span class=""badge text-bg-light"">120</span></span></span></label></div>

                            <div class=""form-check py-1""><input class=""form-check-input"" type=""checkbox"" id=""4-star-rating"">
                                <label for=""4-star-rating"" class=""form-check-label d-block""><span class=""d-flex align-items-center""><span class=""flex-grow-1 d-inline-flex align-items-center""><span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""text-muted ms-1"">4 Stars & Up</span></span>
                                        <span class=""flex-shrink-0""><span class=""badge text-bg-light"">210</span></span></span></label></div>

                            <div class=""form-check py-1""><input class=""form-check-input"" type=""checkbox"" id=""3-star-rating"">
                                <label for=""3-star-rating"" class=""form-check-label d-block""><span class=""d-flex align-items-center""><span class=""flex-grow-1 d-inline-flex align-items-center""><span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""text-muted ms-1"">3 Stars & Up</span></span>
                                        <span class=""flex-shrink-0""><span class=""badge text-bg-light"">325</span></span></span></label></div>

                            <div class=""form-check py-1""><input class=""form-check-input"" type=""checkbox"" id=""2-star-rating"">
                                <label for=""2-star-rating"" class=""form-check-label d-block""><span class=""d-flex align-items-center""><span class=""flex-grow-1 d-inline-flex align-items-center""><span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""text-muted ms-1"">2 Stars & Up</span></span>
                                        <span class=""flex-shrink-0""><span class=""badge text-bg-light"">145</span></span></span></label></div>

                            <div class=""form-check pt-1""><input class=""form-check-input"" type=""checkbox"" id=""1-star-rating"">
                                <label for=""1-star-rating"" class=""form-check-label d-block""><span class=""d-flex align-items-center""><span class=""flex-grow-1 d-inline-flex align-items-center""><span class=""ti ti-star-filled text-warning""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""ti ti-star-filled text-muted""></span>
                                            <span class=""text-muted ms-1"">1 Star & Up</span></span>
                                        <span class=""flex-shrink-0""><span class=""badge text-bg-light"">58</span></span></span></label></div></div></div></div></div></div>

        <div class=""col-xl-9""><div class=""row row-cols-xxl-4 row-cols-lg-3 row-cols-sm-2 row-col-1 g-2""><div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-success badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            15% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/1.png"" alt=""modern-sofa"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Modern Minimalist Fabric
                                    Sofa Single Seater</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-half-filled""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(45)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-success d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$899.00</span> $764.15
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            25% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/2.png"" alt=""funky-shoes"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Funky Streetwear Sneakers -
                                    Neon Splash</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(32)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$59.99</span> $44.99
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            15% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/3.png"" alt=""earbuds"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Noise Canceling Wireless
                                    Earbuds - Black Edition</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(58)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$49.99</span> $42.49
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            20% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/4.png"" alt=""wooden-chair"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Minimalist Solid Wood Dining
                                    Chair</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-half-filled""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(46)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$120.00</span> $96.00
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            20% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/5.png"" alt=""black-wall-watch"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Modern Black Minimalist Wall
                                    Clock</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(62)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$49.99</span> $39.99
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            20% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/6.png"" alt=""brown-chair"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Elegant Brown Wooden
                                    Chair</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(48)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$120.00</span> $96.00
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            20% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/7.png"" alt=""imac"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Apple iMac 24"" Retina 4.5K
                                    Display</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-half""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(65)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$1,299.00</span> $1,039.20
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            20% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/8.png"" alt=""coolest-chair"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Coolest Ergonomic Lounge
                                    Chair</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(52)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$320.00</span> $256.00
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div> 

                <div class=""col""><article class=""card h-100 mb-2 d-none d-lg-block d-xxl-none""><div class=""badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3"">
                            20% OFF</div>

                        
                        <div class=""card-body""><div class=""bg-light-subtle p-3 mb-3 border border-light rounded""><img src=""/base/inspinia-blazor/images/products/9.png"" alt=""ipad"" class=""img-fluid""></div>
                            
                            <h6 class=""card-title fs-sm lh-base mb-2""><a href=""ecommerce-product-details"" class=""link-reset"">Apple iPad 10.9"" Wi-Fi 64GB
                                    - Silver</a></h6>

                            <div><span class=""text-warning""><span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star-filled""></span>
                                    <span class=""ti ti-star""></span></span>
                                <span class=""ms-1""><a href=""ecommerce-reviews"" class=""link-reset fw-semibold"">(142)</a></span></div></div>

                        
                        <div class=""card-footer bg-transparent d-flex justify-content-between""><div class=""d-flex justify-content-start align-items-center gap-2""><h4 class=""text-danger d-flex align-items-center gap-2 mb-0""><span class=""text-muted text-decoration-line-through"">$449.00</span> $359.20
                                </h4></div>
                            <a class=""btn btn-sm btn-icon btn-primary"" href=""#!""><i class=""ti ti-basket fs-lg""></i></a></div></article></div></div> 

            <div class=""d-flex justify-content-between align-items-center mb-4 mt-3""><span class=""text-muted fst-italic"">Last modification: <i class=""ti ti-clock""></i> 4:55 pm -
                    22.04.2025</span>
                <ul class=""pagination pagination-boxed mb-0 justify-content-center""><li class=""page-item disabled""><a href=""#"" class=""page-link""><i class=""ti ti-chevrons-left""></i></a></li>
                    <li class=""page-item active""><a href=""#"" class=""page-link"">1</a></li>
                    <li class=""page-item""><a href=""#"" class=""page-link"">2</a></li>
                    <li class=""page-item""><a href=""#"" class=""page-link"">3</a></li>
                    <li class=""page-item""><a href=""#"" class=""page-link""><i class=""ti ti-chevrons-right""></i></a></li></ul></div></div></div>");
            // Closes the outer container opened at the top of the method. The builder's element
            // stack is empty again, which Blazor needs before it accepts the frames.
            __builder.CloseElement();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Runs after every render that reaches the browser. Blazor does not call it during static
        /// prerendering, so the first call comes once the interactive circuit has rendered, and by
        /// then the markup above exists in the DOM. All script work happens here, not in
        /// OnInitialized, because the script looks for elements by id and needs the live connection
        /// that only exists at this point.
        /// </summary>
        protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            // Limits the setup to the first interactive render. Later re-renders skip it, so the
            // module is not imported again and the script functions do not run twice on the same
            // elements.
            if (firstRender)
            {
                // Passes the identifier "import" to the runtime, which Blazor treats as a dynamic
                // ES module import. The awaited result is the module's object reference. The path
                // starts at the site root, so it does not depend on the page route. If the module
                // fails to load or throws while it evaluates, InvokeAsync throws, the three calls
                // below never run, and the unhandled exception ends the circuit. Awaiting here
                // means the module has fully run before any later call.
                _module = await global::Microsoft.JSInterop.JSRuntimeExtensions.InvokeAsync<global::Microsoft.JSInterop.IJSObjectReference>(JsRuntime, "import", new System.Object[]{"/base/inspinia-blazor/js/templates/ecommerce-products.js"});
                // Runs on the runtime, not on the module reference, so the function name is looked
                // up from the browser's global scope. It must be reachable there when this line
                // runs. The await waits for the whole round trip over the circuit, so this
                // finishes before loadConfig starts.
                await JsRuntime.InvokeVoidAsync("loadEcommerceProduct");
                // Second of three calls made one after another. If the call before it throws, this
                // one and the next are skipped, because nothing here catches the exception.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Last step of the first-render setup. It runs only after the two earlier calls
                // succeed, and it also resolves its name from the global scope through the same
                // runtime.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
        /// <summary>
        /// Blazor sets this injected script runtime after it creates the component and before any
        /// lifecycle method runs, so it is ready inside OnAfterRenderAsync. Injection works with
        /// the private setter. If no IJSRuntime service is registered, creating the component
        /// throws before it renders.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Private nested attribute placed on the class, and the only source of its render mode.
        /// Because it derives from RenderModeAttribute, Blazor reads its Mode when it decides where
        /// and how to run the component.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// Returns interactive server mode. The component runs on the server, and UI updates
            /// and script calls go over a persistent connection to the browser. In this mode the
            /// page is usually prerendered first and then rendered again interactively, which is
            /// why the script setup depends on firstRender and not on construction.
            /// </summary>
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode
                => global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
        }
    }
}
#pragma warning restore 1591
