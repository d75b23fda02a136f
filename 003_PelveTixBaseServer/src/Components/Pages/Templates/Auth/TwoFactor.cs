/*
 * Renders the two-factor verification page at /blazor/auth/two-factor: a card asking for a
 * six-digit code in six separate text inputs, with a Confirm button, resend links and a return
 * link to sign-in. BuildRenderTree wraps static markup blocks in four nested divs and adds the
 * current year to the footer. The nested attribute fixes interactive server rendering. On the
 * first render, OnAfterRenderAsync imports the two-factor script module, then calls
 * loadAuthTwoFactor, loadConfig and loadApps in that order. LoginPin loads the same module and
 * calls the same loader.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
#pragma warning disable 1998

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth
{
    [Route("/blazor/auth/two-factor")]
    [TwoFactor.__PrivateComponentRenderModeAttribute]
    public partial class TwoFactor : global::Microsoft.AspNetCore.Components.ComponentBase

    {

        #nullable restore
        /// <summary>
        /// Set by injection. OnAfterRenderAsync uses it both for the module import and for the
        /// three global calls.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private global::Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;
        #nullable disable
        /// <summary>
        /// Five elements are opened and closed together at the end. Sequence numbers 0 to 15 must
        /// keep their source order for diffing.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "auth-box overflow-hidden align-items-center d-flex");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "container");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "row justify-content-center");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "col-xxl-4 col-md-6 col-sm-8");
            __builder.AddMarkupContent(8, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\"></a>\r\n                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\"></a>\r\n                    <h4 class=\"fw-bold mt-3\">Two-Factor Verification!</h4>\r\n                    <p class=\"text-muted w-lg-75 mx-auto\">Let’s get you signed in. Enter your PIN to continue</p></div>\r\n                ");
            // The six code inputs have no ids or names and share one container with the two-factor
            // class, the same class the PIN page uses. None of them is bound to Blazor, so the
            // entered digits never reach this class. The masked destination shown is fixed text.
            __builder.AddMarkupContent(9, "<div class=\"card p-4\"><div class=\"text-center mb-4\"><h5 class=\"text-muted fs-base mb-3\">We've emailed you a 6-digit verification code we sent to\r\n                        </h5>\r\n                        <div class=\"fw-bold fs-3\">******6789</div></div>\r\n                    <form><label class=\"form-label\">\r\n                            Enter your 6-digit code\r\n                            <span class=\"text-danger\">*</span></label>\r\n                        <div class=\"d-flex gap-2 mb-3 two-factor\"><input type=\"text\" required class=\"form-control text-center\">\r\n                            <input type=\"text\" required class=\"form-control text-center\">\r\n                            <input type=\"text\" required class=\"form-control text-center\">\r\n                            <input type=\"text\" required class=\"form-control text-center\">\r\n                            <input type=\"text\" required class=\"form-control text-center\">\r\n                            <input type=\"text\" required class=\"form-control text-center\"></div>\r\n                        <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Confirm</button></div></form>\r\n                    <p class=\"mt-4 text-muted text-center mb-4\">\r\n                        Don’t have a code?\r\n                        <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Resend</a>\r\n                        or\r\n                        <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Call Us</a></p>\r\n                    <p class=\"text-muted text-center mb-0\">\r\n                        Return to\r\n                        <a href=\"/blazor/auth/sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p></div>\r\n                ");
            __builder.OpenElement(10, "p");
            __builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(12, "\r\n                    ©\r\n                    ");
            // Current year from the server's local clock, evaluated on each render.
            __builder.AddContent(13, global::System.DateTime.Now.Year);
            __builder.AddMarkupContent(14, "\r\n                    Inspinia — by\r\n                    ");
            __builder.AddMarkupContent(15, "<span class=\"fw-bold\">WebAppLayers</span>");
            // Closes the footer p first and the outer auth-box div last.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    
        /// <summary>
        /// Makes the page interactive on the server, which is required for OnAfterRenderAsync to
        /// run and call the browser.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl { get => global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer; }
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
#pragma warning restore 1591

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth
{
    #pragma warning disable 1591

    public partial class TwoFactor : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// The guard makes the import and loaders run once per component instance. Later renders
        /// pass false and do nothing here.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Load JS Modules
                var module0 = await JsRuntime.InvokeAsync<global::Microsoft.JSInterop.IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");
                // The reference is stored on the instance. loadAuthTwoFactor below is called on
                // the global scope, and only after the awaited import has finished running the
                // module.
                _module0 = module0;

                // Call js on load functions
                await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");

                // Call js on load functions
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Runs last. A JSException from any earlier call stops the sequence before
                // reaching here.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
        #pragma warning restore 1998
        /// <summary>
        /// Null until the first-render import completes.
        /// </summary>
        private global::Microsoft.JSInterop.IJSObjectReference _module0;
    }
}
#pragma warning restore 1591
