/*
 * Renders the lock-screen page: the shared auth frame with a heading and prompt in the brand
 * block, and a card holding a user avatar, one password field and an unlock button. The content is
 * fixed HTML with no bindings or handlers, so nothing typed into the form reaches this component.
 * After the first render it runs the global loadConfig and loadApps scripts, awaiting each in
 * turn.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// Lock Screen page (Lock Screen template).
/// Runs the theme's loadConfig and loadApps scripts via JS interop.
/// </summary>
[Route("/blazor/auth/lock-screen")]
[RenderModeInteractiveServer]
public class LockScreen : ComponentBase
{
    /// <summary>
    /// Unlike a plain logo block, this one also carries the page heading and prompt text, which the
    /// frame places above the card.
    /// </summary>
    private const string BrandMarkup =
        "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                    <h4 class=\"fw-bold mt-3\">Lock Screen!</h4>\r\n                    <p class=\"text-muted w-lg-75 mx-auto\">This screen is locked. Enter your password to continue</p></div>\r\n                ";

    private const string CardMarkup =
        "<div class=\"card p-4\"><div class=\"text-center mb-4\"><img alt=\"thumbnail\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\" src=\"/base/inspinia-blazor/images/users/user-1.jpg\">\r\n                        <h5 class=\"fs-md\">Alex M.</h5></div>\r\n                    <form><div class=\"mb-3\"><label class=\"form-label\" for=\"userPassword\">\r\n                                Password\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input class=\"form-control\" id=\"userPassword\" placeholder=\"••••••••\" required type=\"password\"></div></div>\r\n                        <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Unlock</button></div></form>\r\n                    <p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Not you? Return to\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth/sign-in\">Sign in</a></p></div>\r\n                ";

    /// <summary>
    /// The framework's injection fills this before the lifecycle methods run; the default!
    /// initializer only quiets nullable warnings.
    /// </summary>
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthPageFrame.Render(builder, BrandMarkup, CardMarkup);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // This runs only after the first render, when the frame's elements already exist in the
        // browser DOM. On later renders neither call is repeated.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");

            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
