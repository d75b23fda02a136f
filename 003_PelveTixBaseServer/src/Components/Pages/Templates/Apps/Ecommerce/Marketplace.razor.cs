/*
 * Renders a static marketplace page of an ecommerce template inside the shared admin layout: a top
 * bar and side navigation, a breadcrumb, one large fixed block of HTML, a footer, and a customizer
 * panel. BuildRenderTree builds the layout frame by frame and drops the whole page body in as a
 * single raw markup frame taken from a constant string. The component runs in interactive server
 * mode, chosen through a nested render-mode attribute. After its first interactive render it calls
 * two global JavaScript functions in a fixed order through the injected JS runtime.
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
    /// Makes the component a routable page at this path. The links inside ContentMarkup point at
    /// sibling pages under the same /blazor/apps/ecommerce/ prefix, so changing this prefix does
    /// not update those links.
    /// </summary>
    [Route("/blazor/apps/ecommerce/marketplace")]
    [Marketplace.InteractiveServerRenderMode]
    public class Marketplace : ComponentBase
    {
        private const string ContentMarkup =
            "<div class=\"container-xxl\"><div class=\"row pt-3\"><div class=\"col-md-4\"><div class=\"card bg-success bg-opacity-10 bg-gradient\"><div class=\"card-body pb-0 d-flex align-items-center justify-content-between\"><div><h5 class=\"fw-semibold mb-3\">For Men</h5>\r\n" +
            "                                    <ul class=\"list-unstyled mb-0 text-body\"><li><a class=\"text-reset d-block py-1\" href=\"#\">Sports suits</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Trousers</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Jackets and coats</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Shirts</a></li></ul>\r\n" +
            "                                    <a class=\"fw-semibold link-reset d-inline-block my-3\" href=\"/blazor/apps/ecommerce/products-grid\"> View All <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div>\r\n" +
            "                                <img alt=\"For men\" class=\"img-fluid mt-auto\" src=\"/base/inspinia-blazor/images/products/man.png\" style=\"max-height: 220px\"></div></div></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card bg-warning bg-opacity-10 bg-gradient\"><div class=\"card-body pb-0 d-flex align-items-center justify-content-between\"><div><h5 class=\"fw-semibold mb-3\">For Women</h5>\r\n" +
            "                                    <ul class=\"list-unstyled mb-0 text-body\"><li><a class=\"text-reset d-block py-1\" href=\"#\">Dresses</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Pants and jeans</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Shirts and blouses</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Sweatshirts</a></li></ul>\r\n" +
            "                                    <a class=\"fw-semibold link-reset d-inline-block my-3\" href=\"/blazor/apps/ecommerce/products-grid\"> View All <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div>\r\n" +
            "                                <img alt=\"For women\" class=\"img-fluid mt-auto\" src=\"/base/inspinia-blazor/images/products/women.png\" style=\"max-height: 220px\"></div></div></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col-md-4\"><div class=\"card bg-danger bg-opacity-10 bg-gradient\"><div class=\"card-body pb-0 d-flex align-items-center justify-content-between\"><div><h5 class=\"fw-semibold mb-3\">Accessories</h5>\r\n" +
            "                                    <ul class=\"list-unstyled mb-0 text-body\"><li><a class=\"text-reset d-block py-1\" href=\"#\">Caps and hats</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Sunglasses</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Handbags</a></li>\r\n" +
            "                                        <li><a class=\"text-reset d-block py-1\" href=\"#\">Jewelry</a></li></ul>\r\n" +
            "                                    <a class=\"fw-semibold link-reset d-inline-block my-3\" href=\"/blazor/apps/ecommerce/products-grid\"> View All <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div>\r\n" +
            "                                <img alt=\"Accessories\" class=\"img-fluid mt-auto\" src=\"/base/inspinia-blazor/images/products/hanbag.png\" style=\"max-height: 220px\"></div></div></div></div>\r\n" +
            "                \r\n" +
            "                <div class=\"row pt-4\"><div class=\"col-12 text-center\"><span class=\"text-muted rounded-3 d-inline-block\">👕 Discover styles tailored for\r\n" +
            "                            everyone</span>\r\n" +
            "                        <h3 class=\"mt-2 fw-bold mb-4\">Find Your <mark>Perfect Style</mark></h3>\r\n" +
            "                        <div class=\"d-flex pt-1 justify-content-center align-items-center gap-1\"><a class=\"badge badge-default rounded-pill px-3 py-2 fs-6 text-primary\" href=\"#!\">Best\r\n" +
            "                                Sellers</a>\r\n" +
            "                            <a class=\"badge badge-default rounded-pill px-3 py-2 fs-6 text-muted\" href=\"#!\">New\r\n" +
            "                                Arrived</a>\r\n" +
            "                            <a class=\"badge badge-default rounded-pill px-3 py-2 fs-6 text-muted\" href=\"#!\">Sale\r\n" +
            "                                Items</a>\r\n" +
            "                            <a class=\"badge badge-default rounded-pill px-3 py-2 fs-6 text-muted\" href=\"#!\">Top\r\n" +
            "                                Rated</a></div></div></div>\r\n" +
            "                <div class=\"row row-cols-xxl-4 row-cols-lg-3 row-cols-sm-2 row-col-1 mt-3\"><div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-success badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                15% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"modern-sofa\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/1.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Modern Minimalist\r\n" +
            "                                        Fabric Sofa Single Seater</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(45)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-success d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$899.00</span>\r\n" +
            "                                        $764.15\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                25% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"funky-shoes\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/2.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Funky Streetwear\r\n" +
            "                                        Sneakers - Neon Splash</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(32)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$59.99</span>\r\n" +
            "                                        $44.99\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                15% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"earbuds\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/3.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Noise Canceling\r\n" +
            "                                        Wireless Earbuds - Black Edition</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(58)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$49.99</span>\r\n" +
            "                                        $42.49\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                20% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"wooden-chair\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/4.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Minimalist Solid Wood\r\n" +
            "                                        Dining Chair</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(46)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$120.00</span>\r\n" +
            "                                        $96.00\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                20% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"black-wall-watch\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/5.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Modern Black Minimalist\r\n" +
            "                                        Wall Clock</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(62)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$49.99</span>\r\n" +
            "                                        $39.99\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                20% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"brown-chair\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/6.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Elegant Brown Wooden\r\n" +
            "                                        Chair</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(48)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$120.00</span>\r\n" +
            "                                        $96.00\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                20% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"imac\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/7.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Apple iMac 24\" Retina\r\n" +
            "                                        4.5K Display</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(65)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$1,299.00</span>\r\n" +
            "                                        $1,039.20\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                20% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"coolest-chair\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/8.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Coolest Ergonomic\r\n" +
            "                                        Lounge Chair</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(52)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$320.00</span>\r\n" +
            "                                        $256.00\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div>\r\n" +
            "                    \r\n" +
            "                    <div class=\"col\"><article class=\"card card-h-100 d-none d-lg-block d-xxl-none\"><div class=\"badge text-bg-danger badge-label fs-base rounded position-absolute top-0 start-0 m-3\">\r\n" +
            "                                20% OFF</div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-body\"><div class=\"p-3\"><img alt=\"ipad\" class=\"img-fluid\" src=\"/base/inspinia-blazor/images/products/9.png\"></div>\r\n" +
            "                                \r\n" +
            "                                <h6 class=\"card-title fs-sm lh-base mb-2\"><a class=\"link-reset\" href=\"/blazor/apps/ecommerce/product-details\">Apple iPad 10.9\" Wi-Fi\r\n" +
            "                                        64GB - Silver</a></h6>\r\n" +
            "                                <div><span class=\"text-warning\"><i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star-filled\"></i>\r\n" +
            "                                        <i class=\"ti ti-star\"></i></span>\r\n" +
            "                                    <span class=\"ms-1\"><a class=\"link-reset fw-semibold\" href=\"/blazor/apps/ecommerce/reviews\">(142)</a></span></div></div>\r\n" +
            "                            \r\n" +
            "                            <div class=\"card-footer bg-transparent d-flex justify-content-between border-dashed border-top\"><div class=\"d-flex justify-content-start align-items-center gap-2\"><h4 class=\"text-danger d-flex align-items-center gap-2 mb-0\"><span class=\"text-muted text-decoration-line-through\">$449.00</span>\r\n" +
            "                                        $359.20\r\n" +
            "                                    </h4></div>\r\n" +
            "                                <a class=\"btn btn-sm btn-icon btn-primary\" href=\"#!\"><i class=\"ti ti-basket fs-lg\"></i></a></div></article></div></div>\r\n" +
            "                \r\n" +
            "                <div class=\"row\"><div class=\"col-12 text-end\"><a class=\"btn btn-success mt-3\" href=\"/blazor/apps/ecommerce/products-grid\"> View More Products <i class=\"ti ti-arrow-right bi align-middle fs-lg\"></i></a></div></div>\r\n" +
            "                <div class=\"row pt-4\"><div class=\"col-12 text-center\"><h3 class=\"fw-bold mb-2\">Shop by <mark>Brand</mark></h3>\r\n" +
            "                        <span class=\"text-muted rounded-3 d-inline-block\"> 🏷\uFE0F Discover trusted names loved by millions\r\n" +
            "                        </span></div></div>\r\n" +
            "                \r\n" +
            "                <div class=\"row justify-content-center mb-5 mt-3\"><div class=\"col-xxl-9\"><div class=\"d-flex justify-content-center align-items-center flex-wrap gap-3 mt-4\"><div class=\"border rounded p-3\"><a class=\"d-block\" href=\"#!\"><img alt=\"logo\" height=\"42\" src=\"/base/inspinia-blazor/images/clients/01.svg\"></a></div>\r\n" +
            "                            <div class=\"border rounded p-3\"><a class=\"d-block\" href=\"#!\"><img alt=\"logo\" height=\"42\" src=\"/base/inspinia-blazor/images/clients/02.svg\"></a></div>\r\n" +
            "                            <div class=\"border rounded p-3\"><a class=\"d-block\" href=\"#!\"><img alt=\"logo\" height=\"42\" src=\"/base/inspinia-blazor/images/clients/03.svg\"></a></div>\r\n" +
            "                            <div class=\"border rounded p-3\"><a class=\"d-block\" href=\"#!\"><img alt=\"logo\" height=\"42\" src=\"/base/inspinia-blazor/images/clients/04.svg\"></a></div>\r\n" +
            "                            <div class=\"border rounded p-3\"><a class=\"d-block\" href=\"#!\"><img alt=\"logo\" height=\"42\" src=\"/base/inspinia-blazor/images/clients/05.svg\"></a></div>\r\n" +
            "                            <div class=\"border rounded p-3\"><a class=\"d-block\" href=\"#!\"><img alt=\"logo\" height=\"42\" src=\"/base/inspinia-blazor/images/clients/06.svg\"></a></div>\r\n" +
            "                            <div class=\"border rounded p-3\"><a class=\"d-block\" href=\"#!\"><img alt=\"logo\" height=\"42\" src=\"/base/inspinia-blazor/images/clients/07.svg\"></a></div></div></div></div></div>";

        /// <summary>
        /// Builds the page's render tree by hand. The sequence numbers 0 to 18 are literal and rise
        /// in source order, which is what Blazor's diffing uses to match frames between renders.
        /// Any new frame needs its own literal number placed in order, never a number computed at
        /// run time. Each OpenElement or OpenComponent must be matched by the corresponding Close
        /// call before the method returns, or rendering throws. The output has two root-level
        /// nodes, the wrapper div and the Customizer, with whitespace markup between them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Opens the outer wrapper div. It stays open until the second of the two final
            // CloseElement calls, so the top bar, side navigation and content area all sit inside
            // it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "wrapper");
            // Renders the Topbar component with no parameters. It is closed immediately because it
            // gets no child content.
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();
            // These whitespace-only markup frames only reproduce line breaks and indentation
            // between elements. Removing them changes the emitted HTML text but not the tree
            // structure.
            builder.AddMarkupContent(3, "\r\n    ");
            // Renders the Sidenav component as a sibling of Topbar inside the wrapper, also
            // without parameters.
            builder.OpenComponent<Sidenav>(4);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            // Opens the content-page div and, inside it, the container-fluid div. The breadcrumb
            // and page body go into the inner div, while the footer goes only into the outer one.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "content-page");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container-fluid");

            // Passes SubTitle and Title to PageBreadcrumb by name. These names must match public
            // parameter properties on PageBreadcrumb. If they don't, Blazor throws when it sets
            // the component's parameters, and the page fails to render.
            builder.OpenComponent<PageBreadcrumb>(10);
            builder.AddComponentParameter(11, "SubTitle", "Ecommerce");
            builder.AddComponentParameter(12, "Title", "Marketplace");
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n\r\n            ");
            // Adds the whole page body as one markup frame. Blazor treats it as a single opaque
            // node: it is not diffed internally, it is not HTML-encoded, and no C# event handlers
            // can be attached to anything inside it. The pills, basket buttons and "#" links
            // therefore do nothing on the server side.
            builder.AddMarkupContent(14, ContentMarkup);
            // Closes container-fluid. This must come before the Footer is opened so the footer
            // lands directly inside content-page rather than inside the padded container.
            builder.CloseElement();

            builder.AddMarkupContent(15, "\r\n        \r\n\r\n        ");
            // Renders Footer as the last child of content-page. The two CloseElement calls that
            // follow close content-page first and then the wrapper.
            builder.OpenComponent<Footer>(16);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n\r\n\r\n");
            // Renders Customizer after the wrapper has been closed, so it is a top-level sibling
            // of the wrapper rather than part of the scrolling layout.
            builder.OpenComponent<Customizer>(18);
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs after each render completes, when the browser DOM exists and JS interop is
        /// available. With interactive server rendering it is not called during static
        /// prerendering, so the first call seen here has firstRender set to true on the live
        /// circuit.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Limits the script calls to the component's first interactive render. Without this
            // guard, any later re-render, such as one caused by a parent re-rendering, would run
            // both functions again against an already initialized page.
            if (firstRender)
            {
                // Calls the global loadConfig first and awaits it, so loadApps only starts after
                // loadConfig has completed. If either function is not defined on the window,
                // InvokeVoidAsync throws a JSException, which escapes this handler as an unhandled
                // exception on the circuit. The same happens if the circuit disconnects during a
                // call.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
        /// <summary>
        /// Filled in by the framework's dependency injection before any lifecycle method runs, so
        /// it is set whenever OnAfterRenderAsync reads it. The default! initializer only silences
        /// the nullable warning for the time before injection. The property being private does not
        /// stop injection.
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Declares the attribute that selects this page's render mode. Deriving from
        /// RenderModeAttribute and overriding Mode is all the framework reads, and the class is
        /// sealed and private because only Marketplace uses it.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the shared InteractiveServer render mode. The component therefore runs on
            /// the server over a persistent connection, its UI updates are sent to the browser from
            /// there, and prerendering stays at its default of enabled.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
