/*
 * Renders a static account-deactivated card page at its own route, then asks browser scripts to
 * initialise once the page is live. BuildRenderTree emits the whole layout as nested elements and
 * fixed markup, and computes only the footer year on each render. OnAfterRenderAsync runs two
 * global JavaScript functions once per component instance. The nested attribute class puts the
 * page in interactive server mode, which is what lets those after-render calls reach the browser.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthCard
{
    [Route("/blazor/auth-card/delete-account")]
    [InteractiveServerMode]
    public class DeleteAccount : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Blazor uses the sequence number passed to each builder call to diff renders, so these
        /// numbers must stay constant and ascending in source order. The nine OpenElement calls are
        /// balanced by nine CloseElement calls.
        /// </summary>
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
            __builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a></div>\r\n                                ");
            __builder.AddMarkupContent(17, "<div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img alt=\"dark logo\" height=\"64\" src=\"/base/inspinia-blazor/images/delete.png\"></div></div></div>\r\n                                ");
            __builder.AddMarkupContent(18, "<h4 class=\"fw-bold text-center mb-3\">Account Deactivated</h4>\r\n                                ");
            __builder.AddMarkupContent(19, "<p class=\"text-muted text-center mb-4\">Your account is currently inactive. Reactivate\r\n                                    now to regain access to all features and opportunities.</p>\r\n                                ");
            // The button is plain markup with no C# event handler attached, so clicking it runs no
            // code in this component.
            __builder.AddMarkupContent(20, "<div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Reactivate\r\n                                        Now</button></div>\r\n                                ");
            __builder.OpenElement(21, "p");
            __builder.AddAttribute(22, "class", "text-center text-muted mt-4 mb-0");
            __builder.AddMarkupContent(23, "\r\n                                    ©\r\n                                    ");
            // Read from the server's local clock on every render, so the year follows the host's
            // time zone, not the visitor's.
            __builder.AddContent(24, DateTime.Now.Year);
            __builder.AddMarkupContent(25, "\r\n                                    Inspinia — by\r\n                                    ");
            __builder.AddMarkupContent(26, "<span class=\"fw-bold\">EvreRo</span>");
            // Ends the footer paragraph, the card-body and the left col-lg-6 column, in that
            // order, so the markup that follows becomes a sibling column inside the same row.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\r\n                        ");
            // The d-none d-lg-block classes hide this decorative image column below the large
            // breakpoint.
            __builder.AddMarkupContent(28, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
            // These six closes unwind the outer wrappers from the inner row out to the auth-box
            // div, innermost first.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        /// <summary>
        /// Runs only once the component renders over a live connection, where JavaScript interop
        /// works. The firstRender guard stops the calls from repeating on re-renders.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The calls are awaited in turn, so loadApps starts only after loadConfig's
                // promise settles. Both names resolve on the browser's global object, and a
                // missing function fails as a JSException.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Overrides Mode so that the [InteractiveServerMode] attribute on this class selects the
        /// interactive server render mode.
        /// </summary>
        private sealed class InteractiveServerModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
