/*
 * Renders a static privacy policy page inside the shared shell of top bar, side navigation, footer
 * and customizer, with a breadcrumb under Pages. The policy is fixed markup with nine numbered
 * sections and no data binding, so the page has no parameters and no state of its own. After the
 * first render it calls the shared loadConfig and loadApps script functions in that order. Unlike
 * the gallery page, it loads no page-specific module.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Pages
{
    [Route("/blazor/pages/privacy-policy")]
    [InteractiveServerRenderMode]
    public class PrivacyPolicy : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// The tree is a wrapper div with Topbar and Sidenav, then content-page containing
        /// container-fluid (breadcrumb and policy) followed by Footer, with Customizer after the
        /// wrapper. Sequence numbers run from 0 to 18 in source order and must stay unique per call
        /// site, because the renderer matches frames between renders by them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "wrapper");
            builder.OpenComponent<Topbar>(2);
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Sidenav>(4);
            builder.CloseComponent();
            // Whitespace-only text between blocks; it keeps source spacing and has no effect on
            // structure.
            builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "content-page");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container-fluid");
            // Both values are matched to PageBreadcrumb's parameters by name at run time, so a
            // misspelled name throws when the parameters are set.
            builder.OpenComponent<PageBreadcrumb>(10);
            builder.AddComponentParameter(11, "SubTitle", "Pages");
            builder.AddComponentParameter(12, "Title", "Privacy Policy");
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n\r\n            ");
            // The policy text is one raw HTML string inserted as is. Tags must stay balanced and
            // ampersands written as &amp;, as in the cookies heading. Editing the wording means
            // editing this string.
            builder.AddMarkupContent(14, "<div class=\"row justify-content-center\"><div class=\"col-xxl-9\"><div class=\"text-center my-4\"><h1 class=\"fw-bold\">Privacy Policy</h1>\r\n                        <p class=\"text-muted\">Effective Date: April 19, 2025</p></div>\r\n                    <div class=\"card\"><div class=\"card-body\"><p class=\"fst-italic fs-sm\">This Privacy Policy explains how we collect, use, and safeguard\r\n                                your personal information when you interact with our website and services.</p>\r\n                            <h4 class=\"fw-bold mt-3\">1. Information We Collect</h4>\r\n                            <p>We may collect personal details such as your name, email address, payment information,\r\n                                and usage data when you interact with our products or services.</p>\r\n                            <h4 class=\"fw-bold mt-4\">2. How We Use Your Information</h4>\r\n                            <p>Your information is used to provide, improve, and personalize our services, process\r\n                                transactions, send updates, and ensure security.</p>\r\n                            <h4 class=\"fw-bold mt-4\">3. Data Sharing</h4>\r\n                            <p>We do not sell your personal information. Data may be shared with trusted service\r\n                                providers and partners only when necessary to deliver our services or comply with legal\r\n                                obligations.</p>\r\n                            <h4 class=\"fw-bold mt-4\">4. Cookies &amp; Tracking</h4>\r\n                            <p>Our website may use cookies and similar technologies to enhance your experience, analyze\r\n                                traffic, and provide personalized content. You can manage cookie preferences in your\r\n                                browser settings.</p>\r\n                            <h4 class=\"fw-bold mt-4\">5. Data Security</h4>\r\n                            <p>We implement appropriate technical and organizational measures to protect your data\r\n                                against unauthorized access, alteration, or disclosure. However, no method of\r\n                                transmission is 100% secure.</p>\r\n                            <h4 class=\"fw-bold mt-4\">6. Your Rights</h4>\r\n                            <ul><li>Access, update, or delete your personal data.</li>\r\n                                <li>Request a copy of the data we hold about you.</li>\r\n                                <li>Opt out of marketing communications at any time.</li></ul>\r\n                            <h4 class=\"fw-bold mt-4\">7. Third-Party Services</h4>\r\n                            <p>Our services may contain links to third-party websites. We are not responsible for the\r\n                                privacy practices of these external sites.</p>\r\n                            <h4 class=\"fw-bold mt-4\">8. Changes to This Policy</h4>\r\n                            <p>We may update this Privacy Policy periodically. Updates will be posted on this page with\r\n                                a revised effective date.</p>\r\n                            <h4 class=\"fw-bold mt-4\">9. Contact Us</h4>\r\n                            <p>\r\n                                If you have any questions or concerns about this Privacy Policy, please contact us at\r\n                                <a href=\"mailto:privacy@example.com\">privacy@example.com</a>\r\n                                .\r\n                            </p></div></div></div></div>");
            // Closes container-fluid, so the Footer below belongs to content-page rather than to
            // the container.
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n        \r\n\r\n        ");
            builder.OpenComponent<Footer>(16);
            builder.CloseComponent();
            // These calls close content-page and then wrapper, the reverse of the order they were
            // opened in.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n\r\n\r\n");
            // Customizer is a sibling of the wrapper and is rendered after it.
            builder.OpenComponent<Customizer>(18);
            builder.CloseComponent();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The body runs once, on the first render, when the DOM is in place and script interop
            // is available; later renders leave the page's script state alone. Each call is
            // awaited, so loadApps starts only after loadConfig has finished. If loadConfig
            // throws, loadApps is never called.
            if (firstRender)
            {

                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies InteractiveServer as this page's render mode. Without an interactive mode
        /// OnAfterRenderAsync would not run and neither script call would be made.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
