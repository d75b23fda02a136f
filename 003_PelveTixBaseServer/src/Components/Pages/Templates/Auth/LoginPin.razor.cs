/*
 * Renders the PIN login page: the shared auth frame with a heading and prompt, and a card holding
 * an avatar, six text inputs inside a two-factor container and a confirm button. After the first
 * render it imports the two-factor page script. It then calls loadAuthTwoFactor, loadConfig and
 * loadApps as global functions, awaiting each before the next. The inputs are plain static HTML
 * with no binding, so the entered code stays in the browser.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// Login PIN page (Login PIN template).
/// Loads the two-factor input script and runs the theme's loadConfig and loadApps scripts via JS interop.
/// </summary>
[Route("/blazor/auth/login-pin")]
[RenderModeInteractiveServer]
public class LoginPin : ComponentBase
{
    private const string BrandMarkup =
        "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                    <h4 class=\"fw-bold mt-3\">Login with PIN!</h4>\r\n                    <p class=\"text-muted w-lg-75 mx-auto\">This screen is locked. Enter your PIN to continue.</p></div>\r\n                ";

    /// <summary>
    /// The container with the two-factor class holds exactly six required text inputs, one per
    /// digit of the six-digit code the label asks for.
    /// </summary>
    private const string CardMarkup =
        "<div class=\"card p-4\"><div class=\"text-center mb-4\"><img alt=\"thumbnail\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\" src=\"/base/inspinia-blazor/images/users/user-1.jpg\">\r\n                        <h5 class=\"fs-md\">Alex M.</h5></div>\r\n                    <form><label class=\"form-label\">\r\n                            Enter your 6-digit code\r\n                            <span class=\"text-danger\">*</span></label>\r\n                        <div class=\"d-flex gap-2 mb-3 two-factor\"><input class=\"form-control text-center\" required type=\"text\">\r\n                            <input class=\"form-control text-center\" required type=\"text\">\r\n                            <input class=\"form-control text-center\" required type=\"text\">\r\n                            <input class=\"form-control text-center\" required type=\"text\">\r\n                            <input class=\"form-control text-center\" required type=\"text\">\r\n                            <input class=\"form-control text-center\" required type=\"text\"></div>\r\n                        <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Confirm</button></div></form>\r\n                    <p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Not you? Return to\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth/sign-in\">Sign in</a></p></div>\r\n                ";

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// This receives the module reference from the import. The later calls go through JsRuntime on
    /// the global scope, not through this reference.
    /// </summary>
    private IJSObjectReference? _module0;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthPageFrame.Render(builder, BrandMarkup, CardMarkup);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Awaiting the import means the module has been fetched and evaluated before
            // loadAuthTwoFactor is looked up. If the path fails to load, the thrown exception ends
            // the method before any of the three calls runs.
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");
            await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");

            await JsRuntime.InvokeVoidAsync("loadConfig");

            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
