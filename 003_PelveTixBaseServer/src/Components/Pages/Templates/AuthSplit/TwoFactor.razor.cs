/*
 * Renders a full-width split two-factor verification page at its own route. A decorative image
 * column sits on the left, and a form column on the right shows a fixed masked destination, six
 * code inputs, a confirm button and resend links. BuildRenderTree emits this as nested elements
 * and fixed markup, computing only the footer year. On the first interactive render,
 * OnAfterRenderAsync imports the same script module path as LoginPin. It then runs
 * loadAuthTwoFactor, loadConfig and loadApps in that order. The nested attribute class selects
 * interactive server rendering.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit
{
    /// <summary>
    /// This page belongs to the auth-split group, and its return link targets the split-layout
    /// sign-in route, not the card one.
    /// </summary>
    [Route("/blazor/auth-split/two-factor")]
    [InteractiveServerMode]
    public class TwoFactor : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Set once the module import finishes in OnAfterRenderAsync, and null before that.
        /// </summary>
        private IJSObjectReference _module0;
        /// <summary>
        /// Six OpenElement calls are matched by the six CloseElement calls at the end. Sequence
        /// numbers run from 0 to 19 and must stay unique and in source order for Blazor's diffing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // p-0 and w-100 make the box span the full width with no padding, unlike the centred
            // card pages.
            __builder.AddAttribute(1, "class", "auth-box p-0 w-100");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "row w-100 g-0");
            // The image column comes first in the row, so on wide screens it sits left of the
            // form. As a plain col, it takes whatever width the col-xl-auto form column leaves.
            __builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ");
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "col-xl-auto");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            __builder.OpenElement(9, "div");
            // min-vh-100 with a flex column stretches the form panel to at least the viewport
            // height. The mt-auto blocks inside push the brand, form and footer apart vertically.
            __builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            __builder.AddMarkupContent(11, "<div class=\"auth-brand mb-0 text-center\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                        <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a></div>\r\n                    ");
            // The masked destination and the six inputs are fixed markup with no names or
            // bindings, so nothing entered here reaches this component.
            __builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Two-Factor Verification!</h4>\r\n                        <p class=\"text-muted mx-auto mb-5\">Let’s get you signed in. Enter your PIN to continue</p>\r\n                        <div class=\"text-center mb-4\"><h5 class=\"text-muted fs-base mb-3\">We've emailed you a 6-digit verification code we sent to\r\n                            </h5>\r\n                            <div class=\"fw-bold fs-3\">******6789</div></div>\r\n                        <form><label class=\"form-label d-flex\">\r\n                                Enter your 6-digit code\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"d-flex gap-2 mb-3 two-factor\"><input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\"></div>\r\n                            <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Confirm</button></div></form>\r\n                        <p class=\"mt-4 text-muted text-center mb-4\">\r\n                            Don’t have a code?\r\n                            <a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Resend</a>\r\n                            or\r\n                            <a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Call Us</a></p></div>\r\n                    ");
            __builder.AddMarkupContent(13, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Return to\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth-split/sign-in\">Sign\r\n                            in</a></p>\r\n                    ");
            __builder.OpenElement(14, "p");
            __builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
            __builder.AddMarkupContent(16, "\r\n                        ©\r\n                        ");
            // Re-read from the server's local clock on every render.
            __builder.AddContent(17, DateTime.Now.Year);
            __builder.AddMarkupContent(18, "\r\n                        Inspinia — by\r\n                        ");
            __builder.AddMarkupContent(19, "<span class=\"fw-bold\">EvreRo</span>");
            // Closes the footer paragraph, the card-body, the card, the form column, the row and
            // the auth-box, in that order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        /// <summary>
        /// Interop is only valid here after rendering. firstRender limits the import and calls to
        /// the first interactive render of each component instance.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The "import" identifier loads this path as an ES module and returns a reference
                // to it. Awaiting it means a load failure throws before any of the three calls
                // below run.
                var module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");
                _module0 = module0;
                // Called by global name, not through _module0, and only after the import has
                // completed.
                await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");
                // Each call awaits the previous one's promise, so loadApps always runs last.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Supplies RenderMode.InteractiveServer through its Mode override, so the attribute on
        /// TwoFactor runs the component interactively on the server.
        /// </summary>
        private sealed class InteractiveServerModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
