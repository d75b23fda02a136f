/*
 * Renders a fixed order-details page at one route: a breadcrumb component, then one large block of
 * static HTML holding the order summary table, the shipping timeline and the customer, shipping
 * and billing cards. The render tree is built by hand, with both parts wrapped in a single
 * container div. The HTML goes in as one markup frame, so none of it is bound to component state
 * or to .NET event handlers. After the first interactive render, the component calls two global
 * JavaScript functions in a fixed order through the injected runtime, so client-side behaviour can
 * attach to markup that is by then in the DOM. A private nested attribute supplies the interactive
 * server render mode that lets that after-render step run.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce
{
    /// <summary>
    /// The route takes no parameters, and the markup below is a constant. So the page shows the
    /// same order whatever the request, and links must use this exact path to reach it.
    /// </summary>
    [Route("/blazor/templates/ecommerce-order-details")]   
    [InteractiveServerRenderMode]
    public class OrderDetails : ComponentBase
    {
        /// <summary>
        /// Every figure in this markup is literal text, and nothing recomputes it. As a worked
        /// example, the row totals are 79.99 × 2 = 159.98 and 49.50 × 3 = 148.50. The subtotal is
        /// 159.98 + 199.00 + 148.50 = 507.48. Tax at 10% is 50.748, shown as 50.75, and the 5%
        /// discount is 25.374, shown as 25.37. If a price or quantity changes, each dependent cell
        /// must be edited by hand. The embedded CRLFs and indentation reach the browser as
        /// whitespace text. The dropdown relies on its data-bs-toggle attribute being handled by
        /// client script, not by this component.
        /// </summary>
        private const string PageMarkup =
            "<div class=\"row justify-content-center\"><div class=\"col-xxl-10\"><div class=\"row\"><div class=\"col-xl-9\"><div class=\"card\"><div class=\"card-header align-items-start p-4\"><div><h3 class=\"mb-1 d-flex fs-xl align-items-center\">Order #WB20100</h3>\r\n" +
            "                                <p class=\"text-muted mb-3\"><i class=\"ti ti-calendar\"></i> 24 Apr, 2025 <small class=\"text-muted\">10:10 AM</small></p>\r\n" +
            "                                <span class=\"badge badge-soft-success fs-xxs badge-label\"><i class=\"ti ti-point-filled align-middle fs-sm\"></i> Paid</span>\r\n" +
            "                                <span class=\"badge badge-soft-info fs-xxs badge-label\"><i class=\"ti ti-truck align-middle fs-sm\"></i> Shipped</span></div>\r\n" +
            "                            <div class=\"ms-auto\"><a href=\"javascript: void(0);\" class=\"btn btn-light\"><i class=\"ti ti-pencil me-1\"></i>\r\n" +
            "                                    Modify</a>\r\n" +
            "                                <a href=\"javascript: void(0);\" class=\"btn btn-danger\"><i class=\"ti ti-trash me-1\"></i>\r\n" +
            "                                    Delete</a></div></div>\r\n" +
            "                        <div class=\"card-body px-4\"><h4 class=\"fs-sm mb-3\">Order Summary</h4>\r\n" +
            "                            <div class=\"table-responsive\"><table class=\"table table-bordered table-custom table-nowrap align-middle mb-1\"><thead class=\"bg-light align-middle bg-opacity-25 thead-sm\"><tr class=\"text-uppercase fs-xxs\"><th>Product</th>\r\n" +
            "                                            <th>Price</th>\r\n" +
            "                                            <th>QTY</th>\r\n" +
            "                                            <th class=\"text-end\">Total</th></tr></thead>\r\n" +
            "                                    <tbody><tr><td><div class=\"d-flex\"><div class=\"avatar-md me-3\"><img src=\"/base/inspinia-blazor/images/products/1.png\" alt=\"Wireless Earbuds\" class=\"img-fluid rounded\"></div>\r\n" +
            "                                                    <div><h5 class=\"mb-1\"><a href=\"ecommerce-product-details\" class=\"link-reset\">Wireless Earbuds</a></h5>\r\n" +
            "                                                        <p class=\"text-muted mb-0 fs-xxs\">by: My Furniture</p></div></div></td>\r\n" +
            "                                            <td>$79.99</td>\r\n" +
            "                                            <td>2</td>\r\n" +
            "                                            <td class=\"text-end\">$159.98</td></tr>\r\n" +
            "\r\n" +
            "                                        \r\n" +
            "                                        <tr><td><div class=\"d-flex\"><div class=\"avatar-md me-3\"><img src=\"/base/inspinia-blazor/images/products/2.png\" alt=\"Smart Watch\" class=\"img-fluid rounded\"></div>\r\n" +
            "                                                    <div><h5 class=\"mb-1\"><a href=\"ecommerce-product-details\" class=\"link-reset\">Smart Watch</a></h5>\r\n" +
            "                                                        <p class=\"text-muted mb-0 fs-xxs\">by: Tech World</p></div></div></td>\r\n" +
            "                                            <td>$199.00</td>\r\n" +
            "                                            <td>1</td>\r\n" +
            "                                            <td class=\"text-end\">$199.00</td></tr>\r\n" +
            "\r\n" +
            "                                        \r\n" +
            "                                        <tr><td><div class=\"d-flex\"><div class=\"avatar-md me-3\"><img src=\"/base/inspinia-blazor/images/products/3.png\" alt=\"Gaming Mouse\" class=\"img-fluid rounded\"></div>\r\n" +
            "                                                    <div><h5 class=\"mb-1\"><a href=\"ecommerce-product-details\" class=\"link-reset\">Gaming Mouse</a></h5>\r\n" +
            "                                                        <p class=\"text-muted mb-0 fs-xxs\">by: Pro Gamerz</p></div></div></td>\r\n" +
            "                                            <td>$49.50</td>\r\n" +
            "                                            <td>3</td>\r\n" +
            "                                            <td class=\"text-end\">$148.50</td></tr>\r\n" +
            "\r\n" +
            "                                        \r\n" +
            "                                        <tr class=\"border-top\"><td colspan=\"3\" class=\"text-end fw-semibold\">Subtotal</td>\r\n" +
            "                                            <td class=\"text-end\">$507.48</td></tr>\r\n" +
            "\r\n" +
            "                                        \r\n" +
            "                                        <tr><td colspan=\"3\" class=\"text-end fw-semibold\">Tax (10%)</td>\r\n" +
            "                                            <td class=\"text-end\">$50.75</td></tr>\r\n" +
            "\r\n" +
            "                                        \r\n" +
            "                                        <tr><td colspan=\"3\" class=\"text-end fw-semibold\">Discount (5%)</td>\r\n" +
            "                                            <td class=\"text-end text-danger fw-semibold\">-$25.37</td></tr>\r\n" +
            "\r\n" +
            "                                        \r\n" +
            "                                        <tr><td colspan=\"3\" class=\"text-end fw-semibold\">Shipping fee</td>\r\n" +
            "                                            <td class=\"text-end\">$10.00</td></tr>\r\n" +
            "\r\n" +
            "                                        \r\n" +
            "                                        <tr class=\"border-top\"><td colspan=\"3\" class=\"text-end fw-bold text-uppercase\">Grand Total</td>\r\n" +
            "                                            <td class=\"fw-bold text-end table-active\">$543.86</td></tr></tbody></table></div></div></div> \r\n" +
            "\r\n" +
            "                    <div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Shipping Activity</h4></div>\r\n" +
            "                        <div class=\"card-body p-4\"><div class=\"timeline\"><div class=\"timeline-item d-flex align-items-stretch\"><div class=\"timeline-time pe-3 text-muted\"></div>\r\n" +
            "                                    <div class=\"timeline-dot bg-light\"></div>\r\n" +
            "                                    <div class=\"timeline-content ps-3 pb-5\"><h5 class=\"mb-1\">Pending Delivery</h5>\r\n" +
            "                                        <p class=\"mb-1 text-muted\">The package is out for delivery and will reach you\r\n" +
            "                                            shortly.</p>\r\n" +
            "                                        <p class=\"mb-1 text-muted fs-xxs\">Tracking No: <a href=\"#!\" class=\"link-primary fw-semibold text-decoration-underline\">TRK123456789</a></p>\r\n" +
            "                                        <span class=\"fw-semibold fs-xxs\">By Delivery Agent</span></div></div>\r\n" +
            "\r\n" +
            "                                \r\n" +
            "                                <div class=\"timeline-item d-flex align-items-stretch\"><div class=\"timeline-time pe-3 text-muted\">Today, 9:00 AM</div>\r\n" +
            "                                    <div class=\"timeline-dot bg-success\"></div>\r\n" +
            "                                    <div class=\"timeline-content ps-3 pb-5\"><h5 class=\"mb-1\">Out for Delivery</h5>\r\n" +
            "                                        <p class=\"mb-1 text-muted\">Courier picked up the package for final delivery.</p>\r\n" +
            "                                        <p class=\"mb-1 text-muted fs-xxs\">Tracking No: <a href=\"#!\" class=\"link-primary fw-semibold text-decoration-underline\">TRK123456789</a></p>\r\n" +
            "                                        <span class=\"fs-xxs fw-semibold\">By Local Courier</span></div></div>\r\n" +
            "\r\n" +
            "                                \r\n" +
            "                                <div class=\"timeline-item d-flex align-items-stretch\"><div class=\"timeline-time pe-3 text-muted\">Yesterday, 3:15 PM</div>\r\n" +
            "                                    <div class=\"timeline-dot bg-success\"></div>\r\n" +
            "                                    <div class=\"timeline-content ps-3 pb-5\"><h5 class=\"mb-1\">Arrived at Local Hub</h5>\r\n" +
            "                                        <p class=\"mb-1 text-muted\">Shipment arrived at the nearest delivery center.</p>\r\n" +
            "                                        <p class=\"mb-1 text-muted fs-xxs\">Tracking No: <a href=\"#!\" class=\"link-primary fw-semibold text-decoration-underline\">TRK123456789</a></p>\r\n" +
            "                                        <span class=\"fs-xxs fw-semibold\">By Sorting Facility</span></div></div>\r\n" +
            "\r\n" +
            "                                \r\n" +
            "                                <div class=\"timeline-item d-flex align-items-stretch\"><div class=\"timeline-time pe-3 text-muted\">Monday, 6:00 PM</div>\r\n" +
            "                                    <div class=\"timeline-dot bg-success\"></div>\r\n" +
            "                                    <div class=\"timeline-content ps-3 pb-5\"><h5 class=\"mb-1\">Departed Transit Facility</h5>\r\n" +
            "                                        <p class=\"mb-1 text-muted\">Package left the main transit facility and is en\r\n" +
            "                                            route to the local hub.</p>\r\n" +
            "                                        <p class=\"mb-1 text-muted fs-xxs\">Tracking No: <a href=\"#!\" class=\"link-primary fw-semibold text-decoration-underline\">TRK123456789</a></p>\r\n" +
            "                                        <span class=\"fs-xxs fw-semibold\">By Central Logistics</span></div></div>\r\n" +
            "\r\n" +
            "                                \r\n" +
            "                                <div class=\"timeline-item d-flex align-items-stretch\"><div class=\"timeline-time pe-3 text-muted\">Monday, 8:00 AM</div>\r\n" +
            "                                    <div class=\"timeline-dot bg-success\"></div>\r\n" +
            "                                    <div class=\"timeline-content ps-3 pb-5\"><h5 class=\"mb-1\">Arrived at Transit Facility</h5>\r\n" +
            "                                        <p class=\"mb-1 text-muted\">Package arrived at the central distribution hub for\r\n" +
            "                                            processing.</p>\r\n" +
            "                                        <p class=\"mb-1 text-muted fs-xxs\">Tracking No: <a href=\"#!\" class=\"link-primary fw-semibold text-decoration-underline\">TRK123456789</a></p>\r\n" +
            "                                        <span class=\"fs-xxs fw-semibold\">By Transit Center</span></div></div>\r\n" +
            "\r\n" +
            "                                \r\n" +
            "                                <div class=\"timeline-item d-flex align-items-stretch\"><div class=\"timeline-time pe-3 text-muted\">Last Saturday, 2:00 PM</div>\r\n" +
            "                                    <div class=\"timeline-dot bg-success\"></div>\r\n" +
            "                                    <div class=\"timeline-content ps-3 pb-5\"><h5 class=\"mb-1\">Dispatched from Warehouse</h5>\r\n" +
            "                                        <p class=\"mb-1 text-muted\">Package was picked up and dispatched by carrier from\r\n" +
            "                                            warehouse.</p>\r\n" +
            "                                        <p class=\"mb-1 text-muted fs-xxs\">Tracking No: <a href=\"#!\" class=\"link-primary fw-semibold text-decoration-underline\">TRK123456789</a></p>\r\n" +
            "                                        <span class=\"fs-xxs fw-semibold\">By Fulfillment Center</span></div></div>\r\n" +
            "\r\n" +
            "                                \r\n" +
            "                                <div class=\"timeline-item d-flex align-items-stretch\"><div class=\"timeline-time pe-3 text-muted\">Last Friday, 5:00 PM</div>\r\n" +
            "                                    <div class=\"timeline-dot bg-success\"></div>\r\n" +
            "                                    <div class=\"timeline-content ps-3\"><h5 class=\"mb-1\">Order Confirmed</h5>\r\n" +
            "                                        <p class=\"mb-1 text-muted\">The order was successfully placed and is now being\r\n" +
            "                                            processed.</p>\r\n" +
            "                                        <p class=\"mb-1 text-muted fs-xxs\">Tracking No: <a href=\"#!\" class=\"link-primary fw-semibold text-decoration-underline\">TRK123456789</a></p>\r\n" +
            "                                        <span class=\"fs-xxs fw-semibold\">By Order System</span></div></div></div></div></div></div> \r\n" +
            "\r\n" +
            "                \r\n" +
            "                <div class=\"col-xl-3\"><div class=\"card\"><div class=\"card-header justify-content-between border-dashed\"><h4 class=\"card-title\">Customer Details</h4>\r\n" +
            "                            <a href=\"#!\" class=\"btn btn-default btn-sm btn-icon rounded-circle\"><i class=\"ti ti-pencil fs-lg\"></i></a></div> \r\n" +
            "\r\n" +
            "                        <div class=\"card-body\"><div class=\"d-flex align-items-center mb-4\"><div class=\"me-2\"><img src=\"/base/inspinia-blazor/images/users/user-5.jpg\" alt=\"avatar\" class=\"rounded-circle avatar-lg\"></div>\r\n" +
            "                                <div><h5 class=\"mb-1 d-flex align-items-center\"><a href=\"pages-profile\" class=\"link-reset\">Emma Wright</a>\r\n" +
            "                                        <img src=\"/base/inspinia-blazor/images/flags/gb.svg\" alt=\"UK\" class=\"ms-2 rounded-circle\" height=\"16\"></h5>\r\n" +
            "                                    <p class=\"text-muted mb-0\">Since 2020</p></div>\r\n" +
            "                                <div class=\"ms-auto\"><div class=\"dropdown\"><a href=\"#\" class=\"btn btn-icon btn-ghost-light text-muted\" data-bs-toggle=\"dropdown\"><i class=\"ti ti-dots-vertical fs-xl\"></i></a>\r\n" +
            "                                        <ul class=\"dropdown-menu dropdown-menu-end\"><li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-share me-2\"></i>Share</a></li>\r\n" +
            "                                            <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-edit me-2\"></i>Edit</a></li>\r\n" +
            "                                            <li><a class=\"dropdown-item\" href=\"#\"><i class=\"ti ti-ban me-2\"></i>Block</a></li>\r\n" +
            "                                            <li><a class=\"dropdown-item text-danger\" href=\"#\"><i class=\"ti ti-trash me-2\"></i>Delete</a></li></ul></div></div></div>\r\n" +
            "\r\n" +
            "                            <ul class=\"list-unstyled text-muted mb-0\"><li class=\"mb-2\"><div class=\"d-flex align-items-center gap-2\"><div class=\"avatar-xs avatar-img-size fs-24\"><span class=\"avatar-title text-bg-light fs-sm rounded-circle\"><i class=\"ti ti-mail\"></i></span></div>\r\n" +
            "                                        <h5 class=\"fs-base mb-0 fw-medium\"><a href=\"#\" class=\"link-reset\">emma@studio.example</a></h5></div></li>\r\n" +
            "                                <li class=\"mb-2\"><div class=\"d-flex align-items-center gap-2\"><div class=\"avatar-xs avatar-img-size fs-24\"><span class=\"avatar-title text-bg-light fs-sm rounded-circle\"><i class=\"ti ti-phone\"></i></span></div>\r\n" +
            "                                        <h5 class=\"fs-base mb-0 fw-medium\"><a href=\"#\" class=\"link-reset\">+44 7700\r\n" +
            "                                                900123</a></h5></div></li>\r\n" +
            "                                <li><div class=\"d-flex align-items-center gap-2\"><div class=\"avatar-xs avatar-img-size fs-24\"><span class=\"avatar-title text-bg-light fs-sm rounded-circle\"><i class=\"ti ti-map-pin\"></i></span></div>\r\n" +
            "                                        <h5 class=\"fs-base mb-0 fw-medium\">London, UK</h5></div></li></ul></div></div> \r\n" +
            "\r\n" +
            "                    <div class=\"card\"><div class=\"card-header justify-content-between border-dashed\"><h4 class=\"card-title\">Shipping Address</h4>\r\n" +
            "                            <a href=\"#!\" class=\"btn btn-default btn-sm btn-icon rounded-circle\"><i class=\"ti ti-pencil fs-lg\"></i></a></div> \r\n" +
            "\r\n" +
            "                        <div class=\"card-body\"><iframe src=\"https://www.google.com/maps/embed/v1/place?q=New+York+University&key=YOUR_GOOGLE_MAPS_API_KEY\" style=\"width: 100%; height: 180px; overflow:hidden; border:0;\"></iframe>\r\n" +
            "                            <div class=\"d-flex align-items-start my-3\"><div class=\"flex-grow-1\"><h5 class=\"mb-2\">John Doe</h5>\r\n" +
            "                                    <p class=\"text-muted mb-1\">\r\n" +
            "                                        1234 Elm Street,<br>\r\n" +
            "                                        Apt 567,<br>\r\n" +
            "                                        Springfield, IL 62704,<br>\r\n" +
            "                                        United States\r\n" +
            "                                    </p>\r\n" +
            "                                    <p class=\"mb-0 text-muted\"><strong>Phone:</strong> (123) 456-7890<br>\r\n" +
            "                                        <strong>Email:</strong> john.doe@example.com\r\n" +
            "                                    </p></div>\r\n" +
            "                                <div class=\"ms-auto\"><span class=\"badge bg-success-subtle text-success\">Primary Address</span></div></div>\r\n" +
            "\r\n" +
            "                            <div class=\"alert alert-warning mb-0\"><h6 class=\"mb-2\">Delivery Instructions:</h6>\r\n" +
            "                                <p class=\"fst-italic mb-0\">Please leave the package at the front door if no one is home.\r\n" +
            "                                    Call upon arrival.</p></div></div></div> \r\n" +
            "\r\n" +
            "                    <div class=\"card\"><div class=\"card-header justify-content-between border-dashed\"><h4 class=\"card-title\">Billing Details</h4>\r\n" +
            "                            <a href=\"#!\" class=\"btn btn-default btn-sm btn-icon rounded-circle\"><i class=\"ti ti-pencil fs-lg\"></i></a></div> \r\n" +
            "\r\n" +
            "                        <div class=\"card-body\"><div class=\"d-flex align-items-start mb-0\"><div class=\"flex-grow-1\"><h5 class=\"mb-2\">John Doe</h5>\r\n" +
            "                                    <p class=\"text-muted mb-0\">\r\n" +
            "                                        5678 Oak Avenue,<br>\r\n" +
            "                                        Suite 101,<br>\r\n" +
            "                                        Chicago, IL 60611,<br>\r\n" +
            "                                        United States\r\n" +
            "                                    </p></div>\r\n" +
            "                                <div class=\"ms-auto\"><span class=\"badge bg-primary-subtle text-primary\">Billing Address</span></div></div>\r\n" +
            "\r\n" +
            "                            <hr>\r\n" +
            "\r\n" +
            "                            \r\n" +
            "                            <div class=\"d-flex align-items-center\"><div class=\"avatar-sm me-2\"><img src=\"/base/inspinia-blazor/images/cards/mastercard.svg\" alt=\"Mastercard\" class=\"img-fluid rounded\"></div>\r\n" +
            "                                <div><h5 class=\"fs-xs mb-1\">Mastercard Ending in 4242</h5>\r\n" +
            "                                    <p class=\"text-muted mb-0 fs-xs\">Expiry: 08/26</p></div>\r\n" +
            "                                <div class=\"ms-auto\"><span class=\"badge bg-success-subtle text-success\">Paid</span></div></div></div></div></div></div></div></div>";

        /// <summary>
        /// The framework sets this before any lifecycle method runs. It is used only after
        /// rendering, because JavaScript interop is not available while the page is being
        /// prerendered.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// The framework calls this on every render. The component holds no state and every value
        /// here is a literal, so each pass produces the same frames, and diffing after the first
        /// render finds nothing to update.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers 0 to 6 are literal constants that mark source positions for the
            // diffing algorithm. They must stay unique within this method and must not be computed
            // at runtime. A new frame should take a fresh number rather than shifting the existing
            // ones.
            builder.OpenElement(0, "div");
            // The attribute must be added straight after its element is opened, before any child
            // frame. The builder attaches attributes only to the element currently open with no
            // content yet.
            builder.AddAttribute(1, "class", "container-fluid");
            // Parameters are matched by their string names, not by compile-time checks. "Title"
            // and "SubTitle" must equal public parameter properties on the breadcrumb. A misspelt
            // name throws at runtime when the framework assigns parameters, not when this code
            // compiles.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Order Details");
            builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
            // This closes the breadcrumb opened at sequence 2. Its parameters had to be added
            // between the open and this close, ahead of any other content. Once it is closed, the
            // following frames become siblings inside the container div.
            builder.CloseComponent();
            // This is a plain whitespace text node between the breadcrumb and the page body.
            // Removing it changes only inline spacing in the output, not the structure.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The constant is inserted as raw HTML without encoding, so it must stay well-formed:
            // an unbalanced tag would change how the browser nests everything after it. Elements
            // inside a markup frame can't carry Blazor event handlers or bindings. Any
            // interactivity there comes from the scripts invoked after rendering.
            builder.AddMarkupContent(6, PageMarkup);
            // This closes the container div opened at sequence 0. Element and component opens and
            // closes must balance within the method, or the render tree is left malformed.
            builder.CloseElement();
        }

        /// <summary>
        /// This runs after each render, once the browser DOM has been updated. It is not invoked
        /// during the static prerender pass, so the page markup sent by prerendering is already
        /// present before these scripts run.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The guard makes the scripts run once per component instance. Without it, any later
            // render, such as one caused by a parent re-rendering, would call them again against
            // markup they have already processed.
            if (firstRender)
            {
                // Awaiting this call before the next one means loadApps starts only after
                // loadConfig has finished, including any promise it returns. If the function is
                // not defined on the window object, InvokeVoidAsync throws a JSException, and
                // loadApps is never reached. An unhandled exception here ends the server circuit
                // for this user.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // The identifier is resolved against the global window object, like the one above.
                // It takes no arguments, so it must find the elements it works on from the DOM
                // rendered by BuildRenderTree.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// The render-mode attribute on the enclosing class binds to this private nested type. It
        /// derives from RenderModeAttribute, so the framework reads Mode from it when deciding how
        /// to host the component.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// InteractiveServer runs the component on the server and sends UI updates over a
            /// persistent connection. Prerendering is on by default in this mode, so the page is
            /// first sent as static HTML and then becomes interactive. At that point
            /// OnAfterRenderAsync fires with firstRender set to true.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
