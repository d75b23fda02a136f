/*
 * Renders the email-verified confirmation page at /blazor/auth/success-mail: a centered card with
 * a checkmark image, a success heading and a Back to Dashboard button, all in static markup.
 * BuildRenderTree nests four wrapper divs around two markup blocks and a footer showing the
 * current year. The nested attribute fixes interactive server rendering. OnAfterRenderAsync then
 * calls two global script functions once, without loading any page-specific module.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
#pragma warning disable 1998

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth
{
    [Route("/blazor/auth/success-mail")]
    [SuccessMail.__PrivateComponentRenderModeAttribute]
    public partial class SuccessMail : global::Microsoft.AspNetCore.Components.ComponentBase

    {

        #nullable restore
        /// <summary>
        /// Read only by OnAfterRenderAsync. Injection sets it before the first render.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private global::Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; } = default!;
        #nullable disable
        /// <summary>
        /// Uses the same frame layout as the sign-up page. Sequence numbers run 0 to 15 in
        /// increasing order, and the five opened elements are closed in reverse at the end.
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
            __builder.AddMarkupContent(8, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\"></a>\r\n                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\"></a>\r\n                    <p class=\"text-muted w-lg-75 mt-3 mx-auto\">Awesome! You’ve read the important message like a pro.\r\n                    </p></div>\r\n                ");
            // The checkmark image, heading and button form one markup block. It is inserted whole
            // and not diffed internally, and it has no Blazor event handlers.
            __builder.AddMarkupContent(9, "<div class=\"card p-4\"><form><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img src=\"/base/inspinia-blazor/images/checkmark.png\" alt=\"dark logo\" height=\"64\"></div></div></div>\r\n                        <h4 class=\"fw-bold text-center mb-4\">Well Done! Email verified Successfully</h4>\r\n                        <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Back to Dashboard</button></div></form></div>\r\n                ");
            __builder.OpenElement(10, "p");
            __builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(12, "\r\n                    ©\r\n                    ");
            // Year taken from the server's local clock at render time.
            __builder.AddContent(13, global::System.DateTime.Now.Year);
            __builder.AddMarkupContent(14, "\r\n                    Inspinia — by\r\n                    ");
            __builder.AddMarkupContent(15, "<span class=\"fw-bold\">WebAppLayers</span>");
            // Closes the footer p, then the column, row, container and outer div.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    
        /// <summary>
        /// Returns InteractiveServer as this page's render mode, so the after-render script calls
        /// run once the circuit is live.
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

    public partial class SuccessMail : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Script calls run on the first render only, never on rerenders. loadConfig is awaited
        /// before loadApps, and an exception from loadConfig means loadApps is never called.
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
