/*
 * Renders a static lock-screen card at its own route, showing brand logos, a user avatar, a
 * password form and a link back to sign-in. On large screens a decorative image column sits beside
 * it. BuildRenderTree builds the layout and fills in only the current year dynamically.
 * OnAfterRenderAsync, on the first render only, calls two global browser functions in sequence.
 * The nested attribute class selects interactive server rendering, which is what allows those
 * calls to run.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthCard
{
    /// <summary>
    /// This route string is the URL the page answers. The sign-in link below points to a sibling
    /// route in the same auth-card group.
    /// </summary>
    [Route("/blazor/auth-card/lock-screen")]
    [InteractiveServerMode]
    public class LockScreen : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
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
            __builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Lock Screen!</h4>\r\n                                    <p class=\"text-muted w-lg-75 mx-auto\">This screen is locked. Enter your password to\r\n                                        continue.</p></div>\r\n                                ");
            // The avatar and display name are hard-coded markup and are not bound to any user
            // data.
            __builder.AddMarkupContent(17, "<div class=\"text-center mb-4\"><img alt=\"thumbnail\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\" src=\"/base/inspinia-blazor/images/users/user-1.jpg\">\r\n                                    <h5 class=\"fs-md\">Jordan K.</h5></div>\r\n                                ");
            // The form has no bound fields or C# handler, so nothing typed into it reaches this
            // component. The required attribute lets the browser itself refuse to submit an empty
            // password.
            __builder.AddMarkupContent(18, "<form><div class=\"mb-3\"><label class=\"form-label\" for=\"userPassword\">\r\n                                            Password\r\n                                            <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-lock-password fs-xl text-muted\"></i></span>\r\n                                            <input class=\"form-control\" id=\"userPassword\" placeholder=\"••••••••\" required type=\"password\"></div></div>\r\n                                    <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Unlock</button></div></form>\r\n                                ");
            // A plain anchor to the card-style sign-in route.
            __builder.AddMarkupContent(19, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                                    Not you? Return to\r\n                                    <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth-card/sign-in\">Sign in</a></p>\r\n                                ");
            __builder.OpenElement(20, "p");
            __builder.AddAttribute(21, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(22, "\r\n                                    ©\r\n                                    ");
            // The int is added as content and turned into text. It is recomputed on each render
            // from the server's local time.
            __builder.AddContent(23, DateTime.Now.Year);
            __builder.AddMarkupContent(24, "\r\n                                    Inspinia — by\r\n                                    ");
            __builder.AddMarkupContent(25, "<span class=\"fw-bold\">EvreRo</span>");
            // Closes the paragraph, the card-body and the left column in that order, leaving the
            // builder inside the row so the image column is added as its sibling.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\r\n                        ");
            // Hidden below the large breakpoint by d-none d-lg-block, so narrow screens show only
            // the form column. The background image is set inline.
            __builder.AddMarkupContent(27, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
            // Six closes unwind the remaining wrappers back to the outermost auth-box div.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        /// <summary>
        /// Blazor calls this after each render, but JavaScript interop is only possible here, not
        /// while the tree is being built. firstRender is true only on the component's first
        /// interactive render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // loadConfig is awaited before loadApps starts. If loadConfig throws in the
                // browser, the exception propagates out of this method and loadApps never runs.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// A private nested subclass of RenderModeAttribute. Its Mode override is what makes
        /// [InteractiveServerMode] above mean interactive server.
        /// </summary>
        private sealed class InteractiveServerModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
