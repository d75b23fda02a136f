#pragma warning disable 1591

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth2
{
    using System.Threading.Tasks;
    using Microsoft.JSInterop;
    #line default
    #line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Components.LayoutAttribute(typeof(global::PelveTix.Base.Server.Components.Pages.BaseLayout))]
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/templates/auth-2-reset-pass")]
    [ResetPass.__PrivateComponentRenderModeAttribute]
    public class ResetPass : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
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
            __builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Forgot Password ? | IN+</h4>\r\n                                    <p class=\"text-muted w-lg-75 mx-auto\">Enter your email address and we'll send you a\r\n                                        link to reset your password.</p></div>\r\n\r\n                                ");
            // Plain markup with no bindings or handlers on the component; required and
            // type="email" let the browser block an empty or malformed address on submit, while
            // the checkbox has no required attribute and so does not block it.
            __builder.AddMarkupContent(17, "<form><div class=\"mb-3\"><label for=\"userEmail\" class=\"form-label\">Email address <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-mail text-muted fs-xl\"></i></span>\r\n                                            <input type=\"email\" class=\"form-control\" id=\"userEmail\" placeholder=\"you@example.com\" required></div></div>\r\n\r\n                                    <div class=\"mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" id=\"termAndPolicy\">\r\n                                            <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &\r\n                                                Policy</label></div></div>\r\n\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Send\r\n                                            Request</button></div></form>\r\n\r\n                                ");
            __builder.AddMarkupContent(18, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                                    Return to <a href=\"auth-2-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\"> Sign in</a></p>\r\n\r\n                                ");
            __builder.OpenElement(19, "p");
            __builder.AddAttribute(20, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(21, "\r\n                                    © 2014 - ");
            // Added as text, so the year is HTML-encoded between the literal prefix and suffix.
            __builder.AddContent(22, FullYear);
            __builder.AddContent(23, " Inspinia By ");
            __builder.AddMarkupContent(24, "<span class=\"fw-semibold\">WebAppLayers</span>");
            // Closing the paragraph, card body and left column here makes the side panel below a
            // sibling of the left column; the six closes after it end the remaining divs,
            // innermost first.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(25, "\r\n\r\n                        ");
            __builder.AddMarkupContent(26, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Set once at construction from the server's local clock, as a four-digit year string.
        /// </summary>
        public string FullYear = System.DateTime.Now.Year.ToString();

        /// <summary>
        /// Runs after each render; the firstRender check limits the script calls to the first one,
        /// and the method is not called during prerendering.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Awaited in order, so loadApps starts only after loadConfig's call completes; a
                // missing function or script error surfaces as a JSException and skips the
                // remaining call.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// InteractiveServer runs the component on the server over a live browser connection,
            /// which the JS interop calls in OnAfterRenderAsync rely on.
            /// </summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl => global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;

            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
#pragma warning restore 1591
