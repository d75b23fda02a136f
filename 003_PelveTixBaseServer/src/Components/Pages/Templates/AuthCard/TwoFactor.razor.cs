/*
 * Renders a card for entering a two-factor code and, once it is live, loads a page script module
 * and global setup functions. The markup is static: the masked destination, the six password
 * inputs and the form are literals with no bound handlers. Any behavior on those inputs therefore
 * has to come from the scripts run in OnAfterRenderAsync. That method imports the module first,
 * keeps its reference in _module0, then calls loadAuthTwoFactor, loadConfig and loadApps in turn.
 * The nested attribute pins the component to interactive server rendering, which those interop
 * calls rely on.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthCard;

[Route("/blazor/auth-card/two-factor")]
[TwoFactor.InteractiveServerRenderMode]
public class TwoFactor : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;

    /// <summary>
    /// Holds the imported JS module; it stays null until the first render has finished.
    /// </summary>
    private IJSObjectReference? _module0;

    /// <summary>
    /// Sequence numbers must stay constant per call site for the renderer's diff; this method uses
    /// 0 to 28, with each number used exactly once.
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

        builder.AddMarkupContent(16,
            "<div class=\"auth-brand text-center mb-4\">" +
            "<a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a> " +
            "<a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a> " +
            "<h4 class=\"fw-bold mt-4\">Request sent Successfully!</h4>" +
            "</div> ");

        builder.AddMarkupContent(17,
            "<div class=\"text-center mb-4\">" +
            "<h5 class=\"text-muted fs-base mb-3\">We've emailed you a 6-digit verification code we sent to</h5> " +
            "<div class=\"fw-bold fs-3\">******6789</div>" +
            "</div> ");

        // The six required password inputs share one class and carry no ids or names, so script
        // code can only tell them apart by their position inside the two-factor container.
        builder.AddMarkupContent(18,
            "<form>" +
            "<label class=\"form-label\"> Enter your 6-digit code <span class=\"text-danger\">*</span></label> " +
            "<div class=\"d-flex gap-2 two-factor mb-3\">" +
            "<input class=\"form-control text-center\" required type=\"password\"> " +
            "<input class=\"form-control text-center\" required type=\"password\"> " +
            "<input class=\"form-control text-center\" required type=\"password\"> " +
            "<input class=\"form-control text-center\" required type=\"password\"> " +
            "<input class=\"form-control text-center\" required type=\"password\"> " +
            "<input class=\"form-control text-center\" required type=\"password\">" +
            "</div> " +
            "<div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Confirm</button></div>" +
            "</form> ");

        builder.AddMarkupContent(19,
            "<p class=\"mt-4 text-muted text-center mb-4\"> Don’t have a code? " +
            "<a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Resend</a> or " +
            "<a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Call Us</a>" +
            "</p> ");

        builder.AddMarkupContent(20,
            "<p class=\"text-muted text-center mb-0\"> Return to " +
            "<a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth-card/sign-in\">Sign in</a>" +
            "</p> ");

        builder.OpenElement(21, "p");
        builder.AddAttribute(22, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(23, " © ");
        // This value is taken from the server's local clock on every render, not from the
        // visitor's time zone.
        builder.AddContent(24, DateTime.Now.Year);
        builder.AddMarkupContent(25, " Inspinia — by ");
        builder.AddMarkupContent(26, "<span class=\"fw-bold\">WebAppLayers</span>");
        builder.CloseElement();

        // Ends card-body and the left col-lg-6 column, so the markup that follows is placed beside
        // them inside the row.
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(27, " ");
        builder.AddMarkupContent(28,
            "<div class=\"col-lg-6 d-none d-lg-block\">" +
            "<div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\" style='background-image: url(/images/auth.jpg)'>" +
            "<div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div>" +
            "</div></div>");

        // Six closes pair up, in reverse order, with the elements opened at sequence numbers 10,
        // 8, 6, 4, 2 and 0.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Without this guard the module import and setup calls would repeat after every re-render.
        if (firstRender)
        {
            // The module is imported and evaluated before this await completes, so anything it
            // sets up at load time is in place before loadAuthTwoFactor runs.
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>(
                "import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");
            await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Returning InteractiveServer hosts the component over a server circuit. Under static server
    /// rendering OnAfterRenderAsync never runs, so none of the scripts would load.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
