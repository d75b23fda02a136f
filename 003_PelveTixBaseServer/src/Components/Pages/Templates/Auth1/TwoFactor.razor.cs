/*
 * Renders a static two-factor code entry page in the shared auth layout. A brand header and a card
 * holding six single-character inputs, a confirm button and resend links are written as constant
 * markup around a footer with the current year. After the first interactive render, a two-factor
 * script is imported, and then three global JavaScript functions are called in order. The masked
 * destination shown in the card is literal text, and the entered code is never read by the
 * component.
 */
using PelveTix.Base.Server.Components.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth1;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-two-factor")]
[TwoFactor.ServerRenderMode]
public class TwoFactor : ComponentBase
{
    private const string BrandMarkup = """
        <div class="auth-brand text-center mb-4"><a href="/" class="logo-dark"><img src="/base/inspinia-blazor/images/logo-black.png" alt="dark logo" height="32"></a>
            <a href="/" class="logo-light"><img src="/base/inspinia-blazor/images/logo.png" alt="logo" height="32"></a>
            <h4 class="fw-bold mt-3">Two-Factor Verification ! | IN+</h4>
            <p class="text-muted w-lg-75 mx-auto">Let’s get you signed in. Enter your PIN to continue</p></div>
        """;

    /// <summary>
    /// The six unnamed text inputs inside the two-factor container carry no ids or bindings. The
    /// "#" links go nowhere in the component itself.
    /// </summary>
    private const string CardMarkup = """
        <div class="card p-4 rounded-4"><div class="text-center mb-4"><h5 class="text-muted fs-base mb-3">We've emailed you a 6-digit verification code we sent to
                </h5>

                <div class="fw-bold fs-3">******6789</div></div>

            <form><label class="form-label">Enter your 6-digit code <span class="text-danger">*</span></label>
                <div class="d-flex gap-2 mb-3 two-factor"><input type="text" class="form-control text-center" required>
                    <input type="text" class="form-control text-center" required>
                    <input type="text" class="form-control text-center" required>
                    <input type="text" class="form-control text-center" required>
                    <input type="text" class="form-control text-center" required>
                    <input type="text" class="form-control text-center" required></div>

                <div class="d-grid"><button type="submit" class="btn btn-primary fw-semibold py-2">Confirm</button></div></form>

            <p class="mt-4 text-muted text-center mb-4">Don’t have a code? <a href="#" class="text-decoration-underline link-offset-2 fw-semibold">Resend</a> or <a href="#" class="text-decoration-underline link-offset-2 fw-semibold">Call Us</a></p>
            <p class="text-muted text-center mb-0">
                Return to <a href="auth-sign-in" class="text-decoration-underline link-offset-3 fw-semibold">Sign in</a></p></div>
        """;

    /// <summary>
    /// Assigned from the dynamic import on first render. Nothing else in the component reads it.
    /// </summary>
    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    public string FullYear = DateTime.Now.Year.ToString();

    /// <summary>
    /// The structure matches the other auth pages: four wrapping divs, the two markup constants,
    /// then a footer paragraph. Each open at sequence 0, 2, 4, 6 and 10 has a matching close.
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
        builder.AddMarkupContent(8, BrandMarkup);
        builder.AddMarkupContent(9, CardMarkup);
        builder.OpenElement(10, "p");
        builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(12, "© 2014 - ");
        builder.AddContent(13, FullYear);
        builder.AddContent(14, " Inspinia By ");
        builder.AddMarkupContent(15, "<span class=\"fw-semibold\">WebAppLayers</span>");
        // The first close ends the footer paragraph. The remaining four unwind the column, row,
        // container and auth-box divs.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Interop belongs here and not in initialization, because JavaScript calls need the
    /// interactive circuit that exists only after rendering.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The import is awaited first, so it has finished before loadTwoFactor is invoked. If
            // the import fails, none of the three calls run.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/auth-two-factor.js");
            // Called through JsRuntime on the global scope rather than on _module, in the order
            // loadTwoFactor, loadConfig, loadApps.
            await JsRuntime.InvokeVoidAsync("loadTwoFactor");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Overrides Mode to return InteractiveServer, so the page runs over a server circuit wherever
    /// it is routed.
    /// </summary>
    private sealed class ServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
