/*
 * Renders a fixed lock-screen page at its route, inside the base layout, with interactive server
 * rendering. BuildRenderTree writes nested Bootstrap wrapper divs, two blocks of raw markup (a
 * brand header and a password card), and a footer whose only live value is the year. After the
 * first render, OnAfterRenderAsync calls two global JavaScript functions in turn. The markup has
 * no Blazor bindings, so the component never reads what is typed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth1
{
    [Layout(typeof(BaseLayout))]
    [Route("/blazor/templates/auth-lock-screen")]
    [LockScreen.InteractiveServerMode]
    public class LockScreen : ComponentBase
    {
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Set once when the instance is created, from the server clock. An instance created just
        /// before the year changes keeps the earlier year until it is recreated.
        /// </summary>
        public string FullYear = DateTime.Now.Year.ToString();

        /// <summary>
        /// JavaScript interop works only after the component has rendered in the browser, and the
        /// firstRender check keeps these calls from repeating on re-renders. Each call is awaited,
        /// so loadConfig finishes before loadApps starts, and a missing global function makes the
        /// await throw.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Sequence numbers are fixed per call site so the renderer can diff frames between
        /// renders. Every OpenElement needs a matching CloseElement, or the render fails.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "auth-box overflow-hidden align-items-center d-flex");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-center");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-xxl-4 col-md-6 col-sm-8");

            builder.AddMarkupContent(8, """
                <div class="auth-brand text-center mb-4">
                    <a href="/" class="logo-dark"><img src="/base/inspinia-blazor/images/logo-black.png" alt="dark logo" height="32"></a>
                    <a href="/" class="logo-light"><img src="/base/inspinia-blazor/images/logo.png" alt="logo" height="32"></a>
                    <h4 class="fw-bold mt-3">Lock Screen! | IN+</h4>
                    <p class="text-muted w-lg-75 mx-auto">This screen is locked. Enter your password to continue</p>
                </div>
                """);

            builder.AddMarkupContent(9, """
                <div class="card p-4 rounded-4">
                    <div class="text-center mb-4">
                        <img src="/base/inspinia-blazor/images/users/user-1.jpg" class="rounded-circle img-thumbnail avatar-xxl mb-2" alt="thumbnail">
                        <h5 class="fs-md">Jordan K.</h5>
                    </div>
                    <form>
                        <div class="mb-3">
                            <label for="userPassword" class="form-label">Password <span class="text-danger">*</span></label>
                            <div class="input-group"><input type="password" class="form-control" id="userPassword" placeholder="••••••••" required></div>
                        </div>
                        <div class="d-grid"><button type="submit" class="btn btn-primary fw-semibold py-2">Unlock</button></div>
                    </form>
                    <p class="text-muted text-center mt-4 mb-0">
                        Not you? Return to <a href="auth-sign-in" class="text-decoration-underline link-offset-3 fw-semibold">Sign in</a>
                    </p>
                </div>
                """);

            builder.OpenElement(10, "p");
            builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
            builder.AddMarkupContent(12, "© 2014 - ");
            builder.AddContent(13, FullYear);
            builder.AddContent(14, " Inspinia By ");
            builder.AddMarkupContent(15, "<span class=\"fw-semibold\">WebAppLayers</span>");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// This private nested attribute is applied to the class itself and selects the
        /// InteractiveServer render mode for this page only.
        /// </summary>
        private sealed class InteractiveServerModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
