/*
 * Serves the set-new-password page at /blazor/auth-card/new-pass, which runs interactively on the
 * server. BuildRenderTree emits a fixed two-column card. The left column holds branding, a form
 * for an email, a six-box code, a new password and its confirmation, and the footer; the right
 * column holds a background image. No input is bound to a component field. After the first render,
 * OnAfterRenderAsync imports two page scripts, then calls four global setup functions in a fixed
 * order, keeping the module references in module0 and module1.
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
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/auth-card/new-pass")]
    [NewPass.__PrivateComponentRenderModeAttribute]
    public partial class NewPass : ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// The tree is written as a flat run of open, attribute, content and close calls. Each
        /// OpenElement must be matched by a CloseElement in reverse order, and attributes must come
        /// straight after their OpenElement, before any child content. Each integer is a fixed
        /// sequence number that the renderer uses to pair frames between renders. Here they run 0
        /// to 27 in order with no gaps; renumbering or reusing one would make later diffs pair the
        /// wrong frames.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // This is the outermost wrapper and it is closed last. Nine elements are opened in all
            // (eight divs and one p), matched by the nine CloseElement calls below.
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
            // Static HTML goes in as one markup frame. The renderer does not diff inside it, so
            // later renders leave these nodes alone as long as the string is unchanged.
            __builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Setup New Password!</h4>\r\n                                    <p class=\"text-muted w-lg-75 mx-auto\">We've emailed you a 6-digit verification code.\r\n                                        Please enter it below to confirm your Email Address.</p></div>\r\n                                ");
            // The email input is disabled and has no value, and browsers skip disabled fields in
            // constraint validation, so it never blocks submit. The six one-character boxes in the
            // two-factor div, the required password fields and the data-password="bar" block with
            // its empty password-bar div carry only classes and data attributes. None has a name
            // or a Blazor binding, so this class reads none of the values.
            __builder.AddMarkupContent(17, "<form><div class=\"mb-3\"><label for=\"userEmail\" class=\"form-label\">\r\n                                            Email address\r\n                                            <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-mail fs-xl text-muted\"></i></span>\r\n                                            <input id=\"userEmail\" type=\"email\" class=\"form-control\" disabled placeholder=\"you@example.com\"></div></div>\r\n                                    <div class=\"mb-3\"><label class=\"form-label\">\r\n                                            Enter your 6-digit code\r\n                                            <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"d-flex gap-2 two-factor\"><input type=\"text\" required class=\"form-control text-center\">\r\n                                            <input type=\"text\" required class=\"form-control text-center\">\r\n                                            <input type=\"text\" required class=\"form-control text-center\">\r\n                                            <input type=\"text\" required class=\"form-control text-center\">\r\n                                            <input type=\"text\" required class=\"form-control text-center\">\r\n                                            <input type=\"text\" required class=\"form-control text-center\"></div></div>\r\n                                    <div class=\"mb-3\" data-password=\"bar\"><label for=\"userPassword\" class=\"form-label\">\r\n                                            Password\r\n                                            <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-lock-password fs-xl text-muted\"></i></span>\r\n                                            <input id=\"userPassword\" type=\"password\" required class=\"form-control\" placeholder=\"••••••••\"></div>\r\n                                        <div class=\"my-2 password-bar\"></div>\r\n                                        <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers &amp;\r\n                                            symbols.</p></div>\r\n                                    <div class=\"mb-3\"><label for=\"confirmPassword\" class=\"form-label\">\r\n                                            Confirm New Password\r\n                                            <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-lock-password fs-xl text-muted\"></i></span>\r\n                                            <input id=\"confirmPassword\" type=\"password\" required class=\"form-control\" placeholder=\"••••••••\"></div></div>\r\n                                    <div class=\"mb-3\"><div class=\"form-check\"><input id=\"termAndPolicy\" class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\">\r\n                                            <label for=\"termAndPolicy\" class=\"form-check-label\">Agree the Terms &amp;\r\n                                                Policy</label></div></div>\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Update\r\n                                            Password</button></div></form>\r\n                                ");
            // Both links point at "#", which only jumps to the top of the current page; no handler
            // is attached to them here.
            __builder.AddMarkupContent(18, "<p class=\"mt-4 text-muted text-center mb-4\">\r\n                                    Don’t have a code?\r\n                                    <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Resend</a>\r\n                                    or\r\n                                    <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Call Us</a></p>\r\n                                ");
            // Links back to /blazor/auth-card/sign-in, the route the SignIn component declares.
            __builder.AddMarkupContent(19, "<p class=\"text-muted text-center mb-0\">\r\n                                    Return to\r\n                                    <a href=\"/blazor/auth-card/sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p>\r\n                                ");
            // The footer is opened as a real element, not markup, because it holds a value
            // computed at render time.
            __builder.OpenElement(20, "p");
            __builder.AddAttribute(21, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(22, "\r\n                                    ©\r\n                                    ");
            // DateTime.Now is read on every render in the server's local time zone, since the
            // component runs on the server. The footer therefore follows the host clock, not the
            // visitor's.
            __builder.AddContent(23, System.DateTime.Now.Year);
            __builder.AddMarkupContent(24, "\r\n                                    Inspinia — by\r\n                                    ");
            __builder.AddMarkupContent(25, "<span class=\"fw-bold\">WebAppLayers</span>");
            // This closes the footer p, and the next two calls close card-body and the col-lg-6
            // column. The row div opened at sequence 10 stays open, so the image column becomes
            // its second child.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // Keeps the whitespace that sat between the two column divs.
            __builder.AddMarkupContent(26, "\r\n                        ");
            // Bootstrap's d-none d-lg-block hides this image column below the lg breakpoint, so
            // narrow screens show only the form column.
            __builder.AddMarkupContent(27, "<div class=\"col-lg-6 d-none d-lg-block\"><div style=\"background-image: url(/images/auth.jpg)\" class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
            // These calls unwind, in order, the wrappers opened at sequence numbers 10, 8, 6, 4, 2
            // and 0.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Holds the two-factor script module from the first render for the component's lifetime;
        /// nothing else in this class reads it.
        /// </summary>
        private IJSObjectReference module0;

        /// <summary>
        /// Holds the password script module in the same way as module0.
        /// </summary>
        private IJSObjectReference module1;

        /// <summary>
        /// Filled by dependency injection before any lifecycle method runs; the default!
        /// initializer only silences the nullable warning.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Runs after each render, once the DOM exists in the browser. It is not called during
        /// prerendering, so all JavaScript work waits for the interactive circuit.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Gating on firstRender runs the imports and setup once per component instance instead
            // of again on every re-render over the same DOM.
            if (firstRender)
            {
                // The import is awaited, so the module has loaded and evaluated before the next
                // step. If the load throws, the exception propagates and every later call in this
                // block is skipped.
                module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");

                module1 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-password.js");

                // These names are resolved on the page's global scope, not through module0 or
                // module1, so the call succeeds only if the names exist there by now. That is why
                // both imports are awaited first.
                await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");

                await JsRuntime.InvokeVoidAsync("loadAuthPassword");

                // loadConfig and loadApps come after the page-specific setup, the same closing
                // pair the other auth pages call.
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
