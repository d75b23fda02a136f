#pragma warning disable 1591

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth2
{
    using System.Threading.Tasks;
    using Microsoft.JSInterop;
    #line default
    #line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Components.LayoutAttribute(typeof(global::PelveTix.Base.Server.Components.Pages.BaseLayout))]
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/templates/auth-2-login-pin")]
    [LoginPin.__PrivateComponentRenderModeAttribute]
    public class LoginPin : global::Microsoft.AspNetCore.Components.ComponentBase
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
            __builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Welcome to PelveTix</h4>\r\n                                    <p class=\"text-muted w-lg-75 mx-auto\">This screen is locked. Enter your PIN to\r\n                                        continue.</p></div>\r\n\r\n                                ");
            __builder.AddMarkupContent(17, "<div class=\"text-center mb-4\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\" alt=\"thumbnail\">\r\n                                    <h5 class=\"fs-md\">Jordan K.</h5></div>\r\n\r\n                                ");
            // The six inputs sit inside the div with class two-factor and are plain markup, so no
            // component field receives their values; required only lets the browser block a submit
            // while any box is empty.
            __builder.AddMarkupContent(18, "<form><label class=\"form-label\">Enter your 6-digit code <span class=\"text-danger\">*</span></label>\r\n                                    <div class=\"d-flex gap-2 mb-3 two-factor\"><input type=\"text\" class=\"form-control text-center\" required>\r\n                                        <input type=\"text\" class=\"form-control text-center\" required>\r\n                                        <input type=\"text\" class=\"form-control text-center\" required>\r\n                                        <input type=\"text\" class=\"form-control text-center\" required>\r\n                                        <input type=\"text\" class=\"form-control text-center\" required>\r\n                                        <input type=\"text\" class=\"form-control text-center\" required></div>\r\n\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Confirm</button></div></form>\r\n\r\n                                ");
            __builder.AddMarkupContent(19, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                                    Not you? Return to <a href=\"auth-2-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p>\r\n\r\n                                ");
            __builder.OpenElement(20, "p");
            __builder.AddAttribute(21, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(22, "\r\n                                    © 2014 - ");
            // Added as text, so the year string is HTML-encoded between the literal prefix and
            // suffix.
            __builder.AddContent(23, FullYear);
            __builder.AddContent(24, " Inspinia By ");
            __builder.AddMarkupContent(25, "<span class=\"fw-semibold\">WebAppLayers</span>");
            // Closing the paragraph, card body and left column here makes the side panel markup a
            // sibling of the left column inside the inner row; the six closes after it end the
            // remaining divs.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\r\n\r\n                        ");
            __builder.AddMarkupContent(27, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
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
        /// Holds the reference returned by the module import in OnAfterRenderAsync; no method here
        /// reads it.
        /// </summary>
        private Microsoft.JSInterop.IJSObjectReference? _module;

        /// <summary>
        /// Set once at construction from the server's local clock, as a four-digit year string.
        /// </summary>
        public string FullYear = System.DateTime.Now.Year.ToString();

        /// <summary>
        /// Runs after every render; the firstRender check confines the import and script calls to
        /// the first one, when the six inputs are already in the browser's DOM. It is not called
        /// during prerendering.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // A JS interop call to import loads the module by path; awaiting it means the
                // module has been fetched and evaluated before loadTwoFactor is called on the next
                // line.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/auth-two-factor.js");
                await JsRuntime.InvokeVoidAsync("loadTwoFactor");

                // Awaited one after another, so each global function starts only after the
                // previous call finishes; a missing function surfaces as a JSException and skips
                // any call after it.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// InteractiveServer runs the component on the server over a live connection, which is
            /// what gives OnAfterRenderAsync a browser to call into.
            /// </summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl => global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;

            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
#pragma warning restore 1591
