/*
 * Serves a routed page that demonstrates a guided tour over a static landing-style layout: a
 * heading, action buttons, four feature cards and a closing button. BuildRenderTree wraps a
 * breadcrumb and one fixed HTML block in a container div. After the first interactive render,
 * OnAfterRenderAsync loads the tour script and then calls three global browser functions in
 * sequence. The tour steps are not defined in C#. They live in the markup as data-tg-order,
 * data-tg-title and data-tg-tour attributes, so editing a step means editing the markup string.
 * The nested attribute forces interactive server rendering so the after-render interop runs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;


namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous;

[Route("/blazor/templates/misc-tour")]
[Tour.__PrivateComponentRenderModeAttribute]
public class Tour : ComponentBase
{
    /// <summary>
    /// Filled in by dependency injection before the lifecycle methods run. It carries the JS
    /// interop calls over the server connection that interactive server rendering keeps open.
    /// </summary>
    [Inject] 
    private IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Receives the imported module reference on first render. It is null before that and on any
    /// instance where the import failed.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Steps carry data-tg-order values 1, 2, 3 and 7: the Explore button, the external Buy link,
    /// the feature container and the closing button. No element here uses 4 to 6, so steps sort by
    /// number rather than counting up. The Start Tour button is identified only by its id, with no
    /// click handler in this class.
    /// </summary>
    private const string PageMarkup = "<div class=\"row\"><div class=\"col-lg-12\"><div class=\"card\"><div class=\"card-body\"><div><div class=\"row justify-content-center\"><div class=\"col-lg-5\"><div class=\"text-center mt-4 mb-5\"><div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                                    <h5 class=\"fs-lg mb-2\">Powerful & Flexible Admin Panel Template</h5>\r\n                                    <p class=\"text-muted fs-sm\">\r\n                                        Our admin panel provides a robust foundation for modern web apps. With support\r\n                                        for multiple frameworks and over a dozen demo variations, developers can build\r\n                                        exactly what they need, fast and easily. Customize with ease and enjoy\r\n                                        consistent UI across projects.\r\n                                    </p>\r\n\r\n                                    \r\n                                    <div class=\"d-flex justify-content-center mt-4 flex-wrap gap-2\"><button id=\"tourTrigger\" class=\"btn btn-primary\"><i class=\"ti ti-player-play me-1\"></i> Start Tour\r\n                                        </button>\r\n\r\n                                        <a href=\"#\" class=\"btn btn-dark\" data-tg-order=\"1\" data-tg-tour=\"Click here to get started and explore our framework-rich admin panel. 🚀\" data-tg-title=\"Getting Started\"><i class=\"ti ti-compass me-1\"></i> Explore Features\r\n                                        </a>\r\n\r\n                                        <a href=\"https://wrapbootstrap.com/theme/inspinia-multipurpose-admin-dashboard-template-WB0R5L90S?ref=inspinia\" target=\"_blank\" class=\"btn btn-danger\" data-tg-order=\"2\" data-tg-tour=\"Ready to supercharge your project? Click here to purchase the template!\" data-tg-title=\"Buy Now\"><i class=\"ti ti-shopping-cart me-1\"></i> Buy Now\r\n                                        </a></div></div></div></div>\r\n                        \r\n\r\n                        <div class=\"container\" data-tg-order=\"3\" data-tg-tour=\"Learn more about the versatile services and modules we provide to enhance development.\" data-tg-title=\"Core Features\"><div class=\"row\"><div class=\"col-12 text-center\"><span class=\"text-muted rounded-3 d-inline-block\">🚀 Empowering your digital journey</span>\r\n                                    <h3 class=\"mt-3 fw-bold mb-5\">Framework\r\n                                        <mark>Support & Core</mark>\r\n                                        Features\r\n                                    </h3></div></div>\r\n\r\n                            <div class=\"row\"><div class=\"col-xl-3\"><div class=\"card border-0 p-2 card-h-100\"><div class=\"card-body pb-0\"><div class=\"avatar-xl mb-3\"><span class=\"avatar-title text-bg-secondary rounded-circle fs-22\"><i class=\"ti ti-device-desktop\"></i></span></div>\r\n                                            <h4 class=\"fw-semibold mb-2\">Multiple Frameworks</h4>\r\n                                            <p class=\"text-muted mb-3\">Support for Bootstrap, Tailwind, React, Vue,\r\n                                                Angular, Laravel, and more — use what suits your stack.</p></div>\r\n                                        <div class=\"card-footer border-0 pt-0\"><a class=\"link-primary fw-semibold\" href=\"#\">Know more<i class=\"ti ti-arrow-right ms-2 align-middle\"></i></a></div></div></div>\r\n\r\n                                <div class=\"col-xl-3\"><div class=\"card border-0 p-2 card-h-100\"><div class=\"card-body pb-0\"><div class=\"avatar-xl mb-3\"><span class=\"avatar-title text-bg-secondary rounded-circle fs-22\"><i class=\"ti ti-layout\"></i></span></div>\r\n                                            <h4 class=\"fw-semibold mb-2\">Multiple Demos</h4>\r\n                                            <p class=\"text-muted mb-3\">Choose from a variety of pre-built demos to match\r\n                                                your use case — from CRM to SaaS dashboards.</p></div>\r\n                                        <div class=\"card-footer border-0 pt-0\"><a class=\"link-primary fw-semibold\" href=\"#\">Know more<i class=\"ti ti-arrow-right ms-2 align-middle\"></i></a></div></div></div>\r\n\r\n                                <div class=\"col-xl-3\"><div class=\"card border-0 p-2 card-h-100\"><div class=\"card-body pb-0\"><div class=\"avatar-xl mb-3\"><span class=\"avatar-title text-bg-secondary rounded-circle fs-22\"><i class=\"ti ti-brush\"></i></span></div>\r\n                                            <h4 class=\"fw-semibold mb-2\">Customizable UI</h4>\r\n                                            <p class=\"text-muted mb-3\">Easily tailor colors, layouts, and components to\r\n                                                match your branding and requirements.</p></div>\r\n                                        <div class=\"card-footer border-0 pt-0\"><a class=\"link-primary fw-semibold\" href=\"#\">Know more<i class=\"ti ti-arrow-right ms-2 align-middle\"></i></a></div></div></div>\r\n\r\n                                <div class=\"col-xl-3\"><div class=\"card border-0 p-2 card-h-100\"><div class=\"card-body pb-0\"><div class=\"avatar-xl mb-3\"><span class=\"avatar-title text-bg-secondary rounded-circle fs-22\"><i class=\"ti ti-rocket\"></i></span></div>\r\n                                            <h4 class=\"fw-semibold mb-2\">High Performance</h4>\r\n                                            <p class=\"text-muted mb-3\">Optimized for speed and efficiency, our admin\r\n                                                panel ensures a seamless experience for developers and users alike.</p></div>\r\n                                        <div class=\"card-footer border-0 pt-0\"><a class=\"link-primary fw-semibold\" href=\"#\">Know more<i class=\"ti ti-arrow-right ms-2 align-middle\"></i></a></div></div></div></div></div>\r\n                        \r\n\r\n                        <div class=\"text-center my-4\"><button class=\"btn btn-success\" id=\"thankyou-tour\" data-tg-order=\"7\" data-tg-tour=\"<p>Thanks for exploring! Read the documentation to get the most out of this template.</p>\" data-tg-title=\"Documentation\"><i class=\"ti ti-file-dots me-1\"></i> Documentation\r\n                            </button></div></div></div></div></div></div>";

    /// <summary>
    /// The builder calls must stay balanced: every OpenElement and OpenComponent needs its matching
    /// Close in order, or the render tree is malformed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        // The breadcrumb is a child component, so its Title and SubTitle are passed as component
        // parameters rather than HTML attributes.
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Tour");
        builder.AddComponentParameter(4, "SubTitle", "Miscellaneous");
        builder.CloseComponent();
        // Pure whitespace between the breadcrumb and the markup. It only affects inline spacing in
        // the emitted HTML.
        builder.AddMarkupContent(5, "\r\n\r\n    ");
        // The constant is emitted as one markup frame. Changes to the tour markup need no change
        // here, only to the string.
        builder.AddMarkupContent(6, PageMarkup);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Guarded so the script import and setup run once per page instance. Rerenders caused by
        // parent updates do not repeat them.
        if (firstRender)
        {
            // Awaiting the import first ensures the script has loaded before any of its functions
            // are called. A failed load throws here and skips all three calls.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/misc-tour.js");
            // Calls are resolved by name on the browser's global object, not through _module. The
            // page-specific setup runs first, followed by the two shared setup calls.
            await JsRuntime.InvokeVoidAsync("loadMiscTour");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
    
    // Workaround to make this page InteractiveServer
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    private sealed class __PrivateComponentRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// Overrides the base attribute's mode so every render of Tour uses interactive server
        /// rendering, without a rendermode directive at the usage site.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
