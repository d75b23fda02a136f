/*
 * Renders the sign-in page: the shared auth frame with a welcome heading, and a card with required
 * email and password fields, a keep-me-signed-in checkbox, a forgot-password link and a sign-in
 * button. A link to sign-up sits below the card. No field is bound, so the browser form handles
 * credentials and this component does not. After the first render it calls the global loadConfig
 * and loadApps functions, awaiting each.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// Sign In page (Sign In template).
/// Runs the theme's loadConfig and loadApps scripts via JS interop.
/// </summary>
[Route("/blazor/auth/sign-in")]
[RenderModeInteractiveServer]
public class SignIn : ComponentBase
{
    private const string BrandMarkup =
        "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                    <h4 class=\"fw-bold mt-3\">Welcome</h4>\r\n                    <p class=\"text-muted w-lg-75 mx-auto\">Let’s get you signed in. Enter your email and password to\r\n                        continue.</p></div>\r\n                ";

    /// <summary>
    /// A native submit goes to index.html by GET, the default method. The inputs have ids but no
    /// name attributes, so no field values are added to the query. The other two links lead to the
    /// reset-password and sign-up routes under /blazor/auth.
    /// </summary>
    private const string CardMarkup =
        "<div class=\"card p-4\"><form action=\"index.html\"><div class=\"mb-3\"><label class=\"form-label\" for=\"userEmail\">\r\n                                Email address\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input class=\"form-control\" id=\"userEmail\" placeholder=\"you@example.com\" required type=\"email\"></div></div>\r\n                        <div class=\"mb-3\"><label class=\"form-label\" for=\"userPassword\">\r\n                                Password\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input class=\"form-control\" id=\"userPassword\" placeholder=\"••••••••\" required type=\"password\"></div></div>\r\n                        <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" id=\"rememberMe\" type=\"checkbox\">\r\n                                <label class=\"form-check-label\" for=\"rememberMe\">Keep me signed in</label></div>\r\n                            <a class=\"text-decoration-underline link-offset-3 text-muted\" href=\"/blazor/auth/reset-pass\">Forgot\r\n                                Password?</a></div>\r\n                        <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Sign In</button></div></form>\r\n                    <p class=\"text-muted text-center mt-4 mb-0\">\r\n                        New here?\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth/sign-up\">Create an\r\n                            account</a></p></div>\r\n                ";

    /// <summary>
    /// The framework's injection sets this before any lifecycle method runs; default! only quiets
    /// the nullable warning.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthPageFrame.Render(builder, BrandMarkup, CardMarkup);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The guard makes the scripts run once per component instance. Navigating here from
        // another page creates a new instance, which runs them again.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");

            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
