/*
 * Renders the forgot-password page: the shared auth frame with a heading and instructions, and a
 * card with a required email field, a terms checkbox, a send-request button and a link back to
 * sign-in. The form markup is fixed and has no action and no bindings, so the entered address is
 * never read by this component. After the first render it calls the global loadConfig and loadApps
 * functions in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// Reset Password page (Reset Password template).
/// Runs the theme's loadConfig and loadApps scripts via JS interop.
/// </summary>
[Route("/blazor/auth/reset-pass")]
[RenderModeInteractiveServer]
public class ResetPass : ComponentBase
{
    private const string BrandMarkup =
        "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                    <h4 class=\"fw-bold mt-3\">Forgot Password ?</h4>\r\n                    <p class=\"text-muted w-lg-75 mx-auto\">Enter your email address and we'll send you a link to reset\r\n                        your password.</p></div>\r\n                ";

    /// <summary>
    /// Only the email input is required. The terms checkbox is not, so browser validation lets the
    /// form through with it unticked.
    /// </summary>
    private const string CardMarkup =
        "<div class=\"card p-4\"><form><div class=\"mb-3\"><label class=\"form-label\" for=\"userEmail\">\r\n                                Email address\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input class=\"form-control\" id=\"userEmail\" placeholder=\"you@example.com\" required type=\"email\"></div></div>\r\n                        <div class=\"mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" id=\"termAndPolicy\" type=\"checkbox\">\r\n                                <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &amp; Policy</label></div></div>\r\n                        <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Send Request</button></div></form>\r\n                    <p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Return to\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth/sign-in\">Sign in</a></p></div>\r\n                ";

    /// <summary>
    /// The framework's injection sets this before OnAfterRenderAsync can run.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthPageFrame.Render(builder, BrandMarkup, CardMarkup);
    }

    /// <summary>
    /// Prerendering does not run this method. It fires once the interactive server circuit has
    /// rendered, and firstRender limits the two calls to that first pass.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");

            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
