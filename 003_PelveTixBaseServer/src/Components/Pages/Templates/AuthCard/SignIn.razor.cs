/*
 * Serves the sign-in page at /blazor/auth-card/sign-in, which runs interactively on the server.
 * BuildRenderTree emits the two-column card: branding, an email-and-password form with a
 * keep-me-signed-in box and links to reset-pass and sign-up on the left, a background image on the
 * right. No input is bound to a component field. After the first render, OnAfterRenderAsync calls
 * the global loadConfig and loadApps functions and imports no page script.
 */
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;


#pragma warning disable 1591
namespace PelveTix.Base.Server.Components.Pages.Templates.AuthCard
{
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/auth-card/sign-in")]
    [SignIn.__PrivateComponentRenderModeAttribute]
    public partial class SignIn : ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the tree as matched open and close calls, each with a fixed sequence number from
        /// 0 to 26. The renderer pairs frames across renders by these numbers, so each must stay
        /// tied to its position, and every OpenElement needs a CloseElement in reverse order.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Outermost wrapper, closed by the last call in this method; nine elements are opened
            // in total.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "auth-box d-flex align-items-center");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "container-xxl");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "row align-items-center justify-content-center");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "col-xl-10");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "card rounded-4");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "row justify-content-between g-0");
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "col-lg-6");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "card-body");
            // Branding HTML added as a single markup frame, which the renderer treats as opaque
            // and does not diff.
            __builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Welcome to Admin</h4>\r\n                                    <p class=\"text-muted w-lg-75 mx-auto\">Let’s get you signed in. Enter your email and\r\n                                        password to continue.</p></div>\r\n                                ");
            // Email and password are required, so the browser blocks submit until both are filled
            // and the email parses as an address. The rememberMe checkbox is optional. The inputs
            // have no name attribute and no Blazor binding, so this class reads none of them. The
            // Forgot Password link goes to the route ResetPass declares.
            __builder.AddMarkupContent(17, "<form><div class=\"mb-3\"><label for=\"userEmail\" class=\"form-label\">\r\n                                            Email address\r\n                                            <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-mail fs-xl text-muted\"></i></span>\r\n                                            <input id=\"userEmail\" type=\"email\" required class=\"form-control\" placeholder=\"you@example.com\"></div></div>\r\n                                    <div class=\"mb-3\"><label for=\"userPassword\" class=\"form-label\">\r\n                                            Password\r\n                                            <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-lock-password fs-xl text-muted\"></i></span>\r\n                                            <input id=\"userPassword\" type=\"password\" required class=\"form-control\" placeholder=\"••••••••\"></div></div>\r\n                                    <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input id=\"rememberMe\" class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\">\r\n                                            <label for=\"rememberMe\" class=\"form-check-label\">Keep me signed in</label></div>\r\n                                        <a href=\"/blazor/auth-card/reset-pass\" class=\"text-decoration-underline link-offset-3 text-muted\">Forgot Password?</a></div>\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Sign In</button></div></form>\r\n                                ");
            // Points to /blazor/auth-card/sign-up, the route the SignUp component declares.
            __builder.AddMarkupContent(18, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                                    New here?\r\n                                    <a href=\"/blazor/auth-card/sign-up\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Create an account</a></p>\r\n                                ");
            // The footer is an element, not static markup, because it embeds a value evaluated at
            // render time.
            __builder.OpenElement(19, "p");
            __builder.AddAttribute(20, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(21, "\r\n                                    ©\r\n                                    ");
            // The year is read from the server's local clock on each render, since the component
            // runs on the server.
            __builder.AddContent(22, System.DateTime.Now.Year);
            __builder.AddMarkupContent(23, "\r\n                                    Inspinia — by\r\n                                    ");
            __builder.AddMarkupContent(24, "<span class=\"fw-bold\">WebAppLayers</span>");
            // These three calls close the footer p, card-body and the col-lg-6 column in that
            // order. The row opened at sequence 10 stays open so the image column sits beside the
            // form.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // Keeps the whitespace between the two column divs.
            __builder.AddMarkupContent(25, "\r\n                        ");
            // Bootstrap's d-none d-lg-block shows this image column only from the lg breakpoint
            // up.
            __builder.AddMarkupContent(26, "<div class=\"col-lg-6 d-none d-lg-block\"><div style=\"background-image: url(/images/auth.jpg)\" class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
            // Closes the row, card, col-xl-10, inner row, container and auth-box wrappers, in that
            // order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998

        /// <summary>
        /// Filled by dependency injection before lifecycle methods run; default! only quiets the
        /// nullable warning.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Called after each render once the browser DOM exists. It is skipped during prerendering,
        /// so JavaScript runs only on the interactive circuit.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Only the first render runs the setup, so later re-renders do not repeat it.
            if (firstRender)
            {
                // Each name is resolved on the page's global scope and must already be defined by
                // scripts on the page. The awaits run the two calls strictly in sequence, and an
                // exception from the first skips the second.
                await JsRuntime.InvokeVoidAsync("loadConfig");

                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
        /// <summary>Render mode attribute</summary>
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary><see cref="global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer"/></summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode __Mode
                => global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
            /// <summary><see cref="global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer"/></summary>
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => __Mode;
        }
    }
}
#pragma warning restore 1591
