/*
 * Renders the PIN unlock page of the split auth layout at /blazor/auth-split/login-pin: a
 * background-image column beside a form column with the logo, a user avatar, six masked
 * single-digit inputs, a Confirm button, a return link and a footer with the current year.
 * BuildRenderTree nests six elements around static markup blocks. The nested attribute fixes
 * interactive server rendering. On the first render, OnAfterRenderAsync imports the same
 * two-factor script module as TwoFactor and calls loadAuthTwoFactor, then loadConfig and loadApps.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
#pragma warning disable 1998

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit
{
    [Route("/blazor/auth-split/login-pin")]
    [LoginPin.__PrivateComponentRenderModeAttribute]
    public partial class LoginPin : global::Microsoft.AspNetCore.Components.ComponentBase

    {

        #nullable restore
        /// <summary>
        /// Injected before the first render. Used both for the module import and for the three
        /// global calls.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private global::Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;
        #nullable disable
        /// <summary>
        /// Opens six elements and closes them all at the end. Sequence numbers run 0 to 19 and must
        /// stay in source order, because the renderer matches frames between renders by them.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "auth-box p-0 w-100");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "row w-100 g-0");
            // Image column, sized to whatever width the col-xl-auto form column leaves.
            __builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ");
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "col-xl-auto");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            __builder.OpenElement(9, "div");
            // The card body is a flex column at least the viewport's height. The mt-auto margins
            // on the content block and the footer center the content and pin the footer to the
            // bottom.
            __builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            __builder.AddMarkupContent(11, "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\"></a></div>\r\n                    ");
            // The six inputs are type=password, so each digit is masked. They sit in a container
            // with the two-factor class, the same class TwoFactor uses, and this page loads that
            // page's script module. None is bound to Blazor, so the entered PIN never reaches this
            // class.
            __builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Welcome to Admin</h4>\r\n                        <p class=\"text-muted mx-auto mb-5\">This screen is locked. Enter your PIN to continue.</p>\r\n                        <div class=\"text-center mb-4\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" alt=\"thumbnail\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\">\r\n                            <h5 class=\"fs-md\">Alex M.</h5></div>\r\n                        <form><label class=\"form-label d-flex\">\r\n                                Enter your 6-digit code\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"d-flex gap-2 mb-3 two-factor\"><input type=\"password\" required class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\">\r\n                                <input type=\"password\" required class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\">\r\n                                <input type=\"password\" required class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\">\r\n                                <input type=\"password\" required class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\">\r\n                                <input type=\"password\" required class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\">\r\n                                <input type=\"password\" required class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\"></div>\r\n                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Confirm</button></div></form></div>\r\n                    ");
            // The return link is a separate markup block between the content block and the footer.
            // It points to the split-layout sign-in route.
            __builder.AddMarkupContent(13, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Not you? Return to\r\n                        <a href=\"/blazor/auth-split/sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign\r\n                            in</a></p>\r\n                    ");
            __builder.OpenElement(14, "p");
            __builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
            __builder.AddMarkupContent(16, "\r\n                        ©\r\n                        ");
            // Year from the server's local clock at render time.
            __builder.AddContent(17, global::System.DateTime.Now.Year);
            __builder.AddMarkupContent(18, "\r\n                        Inspinia — by\r\n                        ");
            __builder.AddMarkupContent(19, "<span class=\"fw-bold\">WebAppLayers</span>");
            // Six closes pair with the six opens, from the footer p out to the outer box.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    
        /// <summary>
        /// Returns InteractiveServer, which allows the after-render script calls to reach the
        /// browser.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl { get => global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer; }
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
#pragma warning restore 1591

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit
{
    #pragma warning disable 1591

    public partial class LoginPin : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// The firstRender guard keeps the import and the three loaders from repeating on later
        /// renders of the same instance.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Load JS Modules
                var module0 = await JsRuntime.InvokeAsync<global::Microsoft.JSInterop.IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");
                // Stored on the instance. loadAuthTwoFactor is then called by name on the global
                // scope, after the awaited import has finished running the module.
                _module0 = module0;

                // Call js on load functions
                await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");

                // Call js on load functions
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Called last. Any earlier JSException ends the method before this call.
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
