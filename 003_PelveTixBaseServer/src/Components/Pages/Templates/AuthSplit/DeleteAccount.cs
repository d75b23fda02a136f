/*
 * Renders the account-deactivated page of the split auth layout at
 * /blazor/auth-split/delete-account. A full-height background-image column sits beside a form
 * column holding the logo, a deactivation notice, a Reactivate Now button and a footer with the
 * current year. BuildRenderTree opens six nested elements and adds the image column as one markup
 * block before the form column. The nested attribute fixes interactive server rendering, and on
 * the first render OnAfterRenderAsync calls the two global script loaders once.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
#pragma warning disable 1998

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit
{
    [Route("/blazor/auth-split/delete-account")]
    [DeleteAccount.__PrivateComponentRenderModeAttribute]
    public partial class DeleteAccount : global::Microsoft.AspNetCore.Components.ComponentBase

    {

        #nullable restore
        /// <summary>
        /// Set by injection. Used only for the two loader calls after the first render.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private global::Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;
        #nullable disable
        /// <summary>
        /// Opens six elements (outer box, row, form column, card, card body and footer p) and
        /// closes all of them at the end. Sequence numbers 0 to 18 must stay in source order.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "auth-box p-0 w-100");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "row w-100 g-0");
            // Left column: an empty overlay on a cover image set through an inline style. Its col
            // class lets it take whatever width the col-xl-auto form column leaves free.
            __builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n        ");
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "col-xl-auto");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");
            __builder.OpenElement(9, "div");
            // The card body is a flex column at least the viewport's height. The mt-auto margins
            // on the notice and the footer therefore share the free space, centering the notice
            // and pinning the footer to the bottom.
            __builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
            __builder.AddMarkupContent(11, "<div class=\"auth-brand text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\"></a></div>\r\n                    ");
            // The notice and button form one undiffed markup block. The button has no Blazor
            // handler.
            __builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img src=\"/base/inspinia-blazor/images/delete.png\" alt=\"dark logo\" height=\"64\"></div></div></div>\r\n                        <h4 class=\"fw-bold text-center mb-3\">Account Deactivated</h4>\r\n                        <p class=\"text-muted text-center mb-4\">Your account is currently inactive. Reactivate now to\r\n                            regain access to all features and opportunities.</p>\r\n                        <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Reactivate Now</button></div></div>\r\n                    ");
            __builder.OpenElement(13, "p");
            __builder.AddAttribute(14, "class", "text-center text-muted mt-auto mb-0");
            __builder.AddMarkupContent(15, "\r\n                        ©\r\n                        ");
            // Year from the server's local clock at render time.
            __builder.AddContent(16, global::System.DateTime.Now.Year);
            __builder.AddMarkupContent(17, "\r\n                        Inspinia — by\r\n                        ");
            __builder.AddMarkupContent(18, "<span class=\"fw-bold\">WebAppLayers</span>");
            // Six closes, matching the six opens in reverse order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    
        /// <summary>
        /// Returns InteractiveServer, so the loaders run in the browser after the first interactive
        /// render.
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

    public partial class DeleteAccount : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Runs only once per instance. loadConfig is awaited before loadApps, and an exception
        /// from it skips loadApps.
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
