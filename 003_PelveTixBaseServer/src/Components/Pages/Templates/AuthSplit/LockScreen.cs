/*
 * Renders the lock screen of the split auth layout at /blazor/auth-split/lock-screen: a
 * background-image column beside a form column with the logo, a user avatar, a password field, an
 * Unlock button, a link back to split sign-in and a footer with the current year. BuildRenderTree
 * nests six elements around static markup blocks. The nested attribute fixes interactive server
 * rendering. On the first render, OnAfterRenderAsync calls loadConfig and then loadApps, with no
 * page-specific module.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
#pragma warning disable 1998

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit
{
    [Route("/blazor/auth-split/lock-screen")]
    [LockScreen.__PrivateComponentRenderModeAttribute]
    public partial class LockScreen : global::Microsoft.AspNetCore.Components.ComponentBase

    {

        #nullable restore
        /// <summary>
        /// Injected before the first render. OnAfterRenderAsync uses it for the two loader calls.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private global::Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;
        #nullable disable
        /// <summary>
        /// Six elements are opened and all are closed at the end, innermost first. Sequence numbers
        /// 0 to 18 must stay fixed and increasing.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "auth-box p-0 w-100");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "row w-100 g-0");
            // Image column: an overlay on a cover image from an inline style. It fills the width
            // that the col-xl-auto form column does not use.
            __builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ");
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "col-xl-auto");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            __builder.OpenElement(9, "div");
            // Flex column with a minimum of viewport height. The mt-auto on the content block and
            // the footer splits the free space, centering the content and keeping the footer at
            // the bottom.
            __builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            __builder.AddMarkupContent(11, "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\"></a></div>\r\n                    ");
            // The password input (id userPassword) and the Unlock button are plain HTML with no
            // Blazor binding, so this class never sees the entered password. The return link
            // targets the split-layout sign-in route.
            __builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Lock Screen!</h4>\r\n                        <p class=\"text-muted mx-auto mb-5\">Let’s get you signed in. Enter your PIN to continue</p>\r\n                        <div class=\"text-center mb-4\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" alt=\"thumbnail\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\">\r\n                            <h5 class=\"fs-md\">Alex M.</h5></div>\r\n                        <form><div class=\"mb-3\"><div class=\"input-group\"><input type=\"password\" id=\"userPassword\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" placeholder=\"Enter password\" required></div></div>\r\n                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Unlock</button></div></form>\r\n                        <p class=\"mt-4 text-muted text-center mb-4\">\r\n                            Not you? Return to\r\n                            <a href=\"/blazor/auth-split/sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p></div>\r\n                    ");
            __builder.OpenElement(13, "p");
            __builder.AddAttribute(14, "class", "text-center text-muted mt-auto mb-0");
            __builder.AddMarkupContent(15, "\r\n                        ©\r\n                        ");
            // Current year from the server's local clock, read on each render.
            __builder.AddContent(16, global::System.DateTime.Now.Year);
            __builder.AddMarkupContent(17, "\r\n                        Inspinia — by\r\n                        ");
            __builder.AddMarkupContent(18, "<span class=\"fw-bold\">WebAppLayers</span>");
            // Closes the footer p, card body, card, form column, row and outer box.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    
        /// <summary>
        /// Returns InteractiveServer as the render mode, so the script calls below run after the
        /// page becomes interactive.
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

    public partial class LockScreen : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Guarded so the loaders run once per instance. A JSException from loadConfig propagates
        /// and loadApps is not called.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
