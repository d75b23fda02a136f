/*
 * Renders a static pricing page inside a full-width container: a breadcrumb component followed by
 * one fixed block of HTML with three plan cards. The page is routed and set to interactive server
 * rendering through a private nested attribute. After the first interactive render, it calls two
 * JavaScript functions by name, one after the other, through the injected JS runtime. The
 * component holds no state and takes no parameters. Every render emits the same tree.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Pages
{
    /// <summary>
    /// The router maps this path to the component. The nested attribute below is applied by its
    /// short name, because C# allows the Attribute suffix to be dropped. That attribute sets the
    /// render mode; without it the page would render as static server HTML, and OnAfterRenderAsync
    /// and its JavaScript calls would never run.
    /// </summary>
    [Route("/blazor/templates/pages-pricing")]
    [Pricing.InteractiveServerRenderMode]
    public class Pricing : ComponentBase
    {
        /// <summary>
        /// The raw string literal lets the HTML keep its double quotes without escaping. The column
        /// of the closing quotes sets how much leading whitespace is stripped from every line.
        /// Moving that closing line left or right changes the indentation of the emitted HTML, and
        /// a content line indented less than the closing quotes is a compile error. The text is
        /// sent to the browser unchanged, so edits here are plain HTML edits with no Razor syntax
        /// or binding available.
        /// </summary>
        private const string PricingMarkup = """
            <div class="row justify-content-center">
                <div class="col-xxl-10">
                    <div class="card">
                        <div class="card-body">
                            <div class="text-center">
                                <h3 class="fw-bold mt-4">Find the Perfect Fit</h3>
                                <div class="fs-24"><i class="ti ti-arrow-left-rhombus text-primary"></i>
                                    <i class="ti ti-arrow-right-rhombus text-primary"></i></div>
                                <p class="fst-italic fs-md">Not sure which plan suits you best? Check out our Pricing Guide for
                                    detailed insights.</p>
                            </div>


                            <div class="px-xxl-4 mt-5">
                                <div class="row">
                                    <div class="col-lg-6 col-xl-4">
                                        <div class="card h-100 bg-light bg-opacity-30 border-light rounded-4">
                                            <div class="card-body px-lg-4 p-5 pb-2 text-center">
                                                <div class="text-center">
                                                    <h3 class="fw-bold mb-1">Free Plan</h3>
                                                    <p class="text-muted mb-0">Great for solo developers trying things out</p>
                                                </div>
                                                <div class="my-4">
                                                    <h1 class="display-6 fw-bold mb-0">$0</h1>
                                                    <small class="d-block text-muted fs-base fw-medium">No credit card
                                                        required</small>
                                                    <small class="d-block text-muted fw-medium">Free forever</small>
                                                </div>

                                                <ul class="list-unstyled text-start fs-sm fw-medium mb-0">
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> 1 user license
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Access to basic
                                                        components
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Community support
                                                        only
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Limited documentation
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-x text-danger me-2 fs-5"></i> No commercial use
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-x text-danger me-2 fs-5"></i> No Figma/design files
                                                    </li>
                                                </ul>
                                            </div>
                                            <div class="card-footer bg-transparent border-0 px-5 pb-4"><a href="#!" class="btn btn-dark w-100 py-2 fw-semibold rounded-pill">Start
                                                    Free</a></div>
                                        </div>
                                    </div>

                                    <div class="col-lg-6 col-xl-4">
                                        <div class="card h-100 bg-light bg-opacity-30 border-success border-2 rounded-4">
                                            <div class="card-body px-lg-4 p-5 pb-2 text-center">
                                                <div class="text-center">
                                                    <h3 class="fw-bold mb-1">Pro Plan</h3>
                                                    <p class="text-muted mb-0">Ideal for freelancers and small teams with
                                                        commercial needs</p>
                                                </div>
                                                <div class="my-4">
                                                    <h1 class="display-6 fw-bold mb-0">$129</h1>
                                                    <small class="d-block text-muted fs-base fw-medium">One-time payment</small>
                                                    <small class="d-block text-muted fw-medium">Plus applicable taxes</small>
                                                </div>

                                                <ul class="list-unstyled text-start fs-sm fw-medium mb-0">
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> 3 user
                                                        licenses
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Full
                                                        component access
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i>
                                                        Commercial project rights
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Email
                                                        support
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Lifetime
                                                        updates
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Figma
                                                        design files
                                                    </li>
                                                </ul>
                                            </div>
                                            <div class="card-footer bg-transparent border-0 px-5 pb-4"><a href="#!" class="btn btn-primary w-100 py-2 fw-semibold rounded-pill">Upgrade
                                                    Now</a></div>
                                            <span
                                                class="position-absolute fs-xs top-0 start-50 translate-middle-x badge bg-primary-subtle text-primary rounded-pill px-3 py-2 mt-3">
                                                Popular Choice
                                            </span>
                                        </div>
                                    </div>

                                    <div class="col-lg-6 col-xl-4">
                                        <div class="card h-100 bg-light bg-opacity-30 border-light rounded-4">
                                            <div class="card-body px-lg-4 p-5 pb-2 text-center">
                                                <div class="text-center">
                                                    <h3 class="fw-bold mb-1">Enterprise Plan</h3>
                                                    <p class="text-muted mb-0">Best for companies with scaling teams and
                                                        critical projects</p>
                                                </div>
                                                <div class="my-4">
                                                    <h1 class="display-6 fw-bold mb-0">$499</h1>
                                                    <small class="d-block text-muted fs-base fw-medium">One-time payment</small>
                                                    <small class="d-block text-muted fw-medium">Includes extended
                                                        support</small>
                                                </div>

                                                <ul class="list-unstyled text-start fs-sm fw-medium mb-0">
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i>
                                                        Unlimited users
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> All
                                                        premium components & layouts
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i>
                                                        Commercial & SaaS usage rights
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i>
                                                        Dedicated support & onboarding
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Custom
                                                        Figma UI kits
                                                    </li>
                                                    <li class="mb-2"><i class="ti ti-check text-success me-2 fs-5"></i> Priority
                                                        feature requests
                                                    </li>
                                                </ul>
                                            </div>
                                            <div class="card-footer bg-transparent border-0 px-5 pb-4"><a href="#!" class="btn btn-dark w-100 py-2 fw-semibold rounded-pill">Contact
                                                    Sales</a></div>
                                        </div>
                                    </div>
                                </div>
                            </div>

                        </div>
                    </div>
                </div>
            </div>
            """;

        /// <summary>
        /// The framework sets this property before any lifecycle method runs, so it is never null
        /// when OnAfterRenderAsync uses it. The default! initializer only silences the nullable
        /// warning for the constructor. If no IJSRuntime service were registered, creating the
        /// component would throw.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// The render tree is written by hand instead of with Razor. The sequence numbers 0 through
        /// 5 are fixed literals in source order, which the diffing algorithm relies on to match
        /// frames between renders. If they were computed or reused, re-renders could patch the
        /// wrong frames. New frames need new unique numbers, not renumbering of the existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The outer div wraps both the breadcrumb and the pricing HTML. It must stay open
            // until the final CloseElement so that both become its children.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // The breadcrumb is a child component, so its parameters are passed by name. The names
            // "Title" and "SubTitle" must match parameters that PageBreadcrumb declares, or
            // setting them fails at runtime.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Pricing");
            builder.AddComponentParameter(4, "SubTitle", "Pages");
            // CloseComponent must come after the parameters and before the markup. Otherwise the
            // markup frame would be added inside the component's frame range instead of as a
            // sibling.
            builder.CloseComponent();
            // The markup is added as one raw HTML frame, not parsed into element frames. On
            // re-render the diff compares it as a single unit. Because the string is constant,
            // that unit never changes after the first render.
            builder.AddMarkupContent(5, PricingMarkup);
            builder.CloseElement();
        }

        /// <summary>
        /// This hook is not invoked during static prerendering, only once the interactive server
        /// circuit renders. That timing matters because JavaScript interop is not available before
        /// then. It runs again after every later render, so the work is guarded by firstRender.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The calls run only after the first render, so re-renders do not repeat them. Calls
            // placed outside this check would run after every render.
            if (firstRender)
            {
                // The function is looked up by this exact name on the browser's global object, so
                // renaming the script function means changing this string too. The await waits for
                // the JavaScript call to finish before the next line runs. If the call throws, the
                // second call is skipped and the exception leaves this method.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // This call starts only after the previous one has completed. Any dependence of
                // this script on the earlier one holds only because the two calls are awaited in
                // sequence.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// A private nested subclass supplies the render mode through the attribute mechanism. It
        /// is reachable only from within Pricing, which is why the attribute on the class is
        /// written as Pricing.InteractiveServerRenderMode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Each read returns the shared interactive server mode, so the component runs on the
            /// server and updates the page over a live connection.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
