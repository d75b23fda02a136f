using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
#pragma warning disable 1998

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth
{
    [Route("/blazor/auth/sign-up")]
    [SignUp.__PrivateComponentRenderModeAttribute]
    public partial class SignUp : global::Microsoft.AspNetCore.Components.ComponentBase

    {

        #nullable restore
        /// <summary>
        /// Set by injection before any lifecycle method runs. Every script call in
        /// OnAfterRenderAsync goes through it, and under interactive server rendering each call is
        /// a round trip to the browser.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private global::Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;
        #nullable disable
        /// <summary>
        /// Builds the page as a tree of frames. Each OpenElement must be matched by a CloseElement,
        /// and the sequence numbers 0 to 15 must stay fixed and increasing in source order because
        /// the renderer diffs successive renders by them. Five elements are opened here and all of
        /// them are closed at the end, innermost first.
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
            // Static HTML passed to the renderer as a single markup block. It is inserted as is
            // and never diffed internally, so script can change its elements without Blazor
            // overwriting them on a later render, but Blazor cannot bind events or values inside
            // it.
            __builder.AddMarkupContent(8, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\"></a>\r\n                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\"></a>\r\n                    <h4 class=\"fw-bold mt-3\">Create New Account</h4>\r\n                    <p class=\"text-muted w-lg-75 mx-auto\">Let’s get you started. Create your account by entering your\r\n                        details below.</p></div>\r\n                ");
            // The form has only plain HTML checks (required, type=email) and no Blazor bindings,
            // so nothing in this class reads the entered name, email or password. The
            // data-password group and the password-bar element sit in this undiffed block, where
            // page script can reach them in the DOM.
            __builder.AddMarkupContent(9, "<div class=\"card p-4\"><form><div class=\"mb-3\"><label for=\"userName\" class=\"form-label\">\r\n                                Name\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input type=\"text\" id=\"userName\" class=\"form-control\" placeholder=\"Alex M.\" required></div></div>\r\n                        <div class=\"mb-3\"><label for=\"userEmail\" class=\"form-label\">\r\n                                Email address\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input type=\"email\" id=\"userEmail\" class=\"form-control\" placeholder=\"you@example.com\" required></div></div>\r\n                        <div data-password=\"bar\" class=\"mb-3\"><label for=\"userPassword\" class=\"form-label\">\r\n                                Password\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input type=\"password\" id=\"userPassword\" class=\"form-control\" placeholder=\"••••••••\" required></div>\r\n                            <div class=\"password-bar my-2\"></div>\r\n                            <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers &amp; symbols.</p></div>\r\n                        <div class=\"mb-3\"><div class=\"form-check\"><input type=\"checkbox\" id=\"termAndPolicy\" class=\"form-check-input form-check-input-light fs-14\">\r\n                                <label for=\"termAndPolicy\" class=\"form-check-label\">Agree the Terms &amp; Policy</label></div></div>\r\n                        <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Create Account</button></div></form>\r\n                    <p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Already have an account?\r\n                        <a href=\"/blazor/auth/sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Login</a></p></div>\r\n                ");
            __builder.OpenElement(10, "p");
            __builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(12, "\r\n                    ©\r\n                    ");
            // The only dynamic value. It is the current year from the server's local clock, read
            // on every render, so after a year change the footer updates on the next render.
            __builder.AddContent(13, global::System.DateTime.Now.Year);
            __builder.AddMarkupContent(14, "\r\n                    Inspinia — by\r\n                    ");
            __builder.AddMarkupContent(15, "<span class=\"fw-bold\">WebAppLayers</span>");
            // These five closes pair with the opens above in reverse order: footer p, column, row,
            // container, then the outer auth-box div.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    
        /// <summary>
        /// Supplies the render mode that the class-level attribute reports. Its value is
        /// InteractiveServer, which is why OnAfterRenderAsync and the script calls run after the
        /// page renders.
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

    public partial class SignUp : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Runs after every render while the circuit is connected. The firstRender check limits all
        /// script setup to once per component instance; without it, every rerender would import the
        /// module and run the loaders again.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Load JS Modules
                var module0 = await JsRuntime.InvokeAsync<global::Microsoft.JSInterop.IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-password.js");
                // Keeps the module reference on the instance. The loaders below are called by name
                // on the global scope, not through this reference, and they run only after the
                // awaited import has finished loading and executing the module.
                _module0 = module0;

                // Call js on load functions
                await JsRuntime.InvokeVoidAsync("loadAuthPassword");

                // Call js on load functions
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // loadConfig always runs before loadApps. If any awaited call throws, the
                // JSException propagates out of this method and the remaining calls are skipped.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
        #pragma warning restore 1998
        /// <summary>
        /// Null until the first interactive render completes the import.
        /// </summary>
        private global::Microsoft.JSInterop.IJSObjectReference _module0;
    }
}
#pragma warning restore 1591
