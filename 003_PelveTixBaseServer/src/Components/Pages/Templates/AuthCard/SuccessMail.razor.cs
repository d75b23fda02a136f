/*
 * Renders a static confirmation card for a verified email address, then runs global page scripts
 * once the card is live in the browser. BuildRenderTree builds a two-column card by hand, mixing
 * opened elements with raw markup fragments. OnAfterRenderAsync calls the scripts only after the
 * first render, so the elements exist when they run. The nested attribute selects interactive
 * server rendering, which the JS interop calls rely on.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthCard;

[Route("/blazor/auth-card/success-mail")]
[SuccessMail.InteractiveServerRenderMode]
public class SuccessMail : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;

    /// <summary>
    /// Sequence numbers are fixed literals tied to each call site, not running counters, because
    /// the renderer diffs on them; a new call needs its own unused number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box d-flex align-items-center");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row align-items-center justify-content-center");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-xl-10");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card rounded-4");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row justify-content-between g-0");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-lg-6");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card-body");

        // AddMarkupContent emits the string as raw, unencoded HTML, and each fragment counts as a
        // single node when the renderer diffs.
        builder.AddMarkupContent(16,
            "<div class=\"auth-brand text-center mb-4\">" +
            "<a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a> " +
            "<a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>" +
            "</div> ");

        builder.AddMarkupContent(17,
            "<form>" +
            "<div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\">" +
            "<div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\">" +
            "<img alt=\"dark logo\" height=\"64\" src=\"/base/inspinia-blazor/images/checkmark.png\">" +
            "</div></div></div> " +
            "<h4 class=\"fw-bold text-center mb-4\">Well Done! Email verified Successfully</h4> " +
            "<div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Back to Dashboard</button></div>" +
            "</form> ");

        builder.OpenElement(18, "p");
        builder.AddAttribute(19, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(20, " © ");
        // This is read on every render from the server's local clock, so the year follows the
        // host's time zone.
        builder.AddContent(21, DateTime.Now.Year);
        builder.AddMarkupContent(22, " Inspinia — by ");
        builder.AddMarkupContent(23, "<span class=\"fw-bold\">WebAppLayers</span>");
        builder.CloseElement();

        // Closes card-body and then the left col-lg-6, so the image column below becomes its
        // sibling inside the row.
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(24, " ");
        builder.AddMarkupContent(25,
            "<div class=\"col-lg-6 d-none d-lg-block\">" +
            "<div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'>" +
            "<div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div>" +
            "</div></div>");

        // These six closes match the row, card, col-xl-10, row, container-xxl and auth-box
        // elements opened at the top, one for one.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once per component instance; awaiting each call means loadConfig completes before
        // loadApps starts.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
