/*
 * Renders the sign-in page: the shared split layout with email and password fields, a
 * keep-me-signed-in checkbox and a link to the reset page. Its footer links to sign-up instead of
 * the common return-to-sign-in footer. After the first render it calls the global configuration
 * and apps loaders by name.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit;

[Route("/blazor/auth-split/sign-in")]
[InteractiveServerMode]
public class SignIn : ComponentBase
{
    /// <summary>
    /// The Forgot Password link points at the reset-pass route of this same page set, and both
    /// inputs are required.
    /// </summary>
    private const string Content = "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Welcome to Admin</h4>\r\n                        <p class=\"text-muted auth-sub-text mx-auto\">Let’s get you signed in. Enter your email and\r\n                            password to continue.</p>\r\n                        <form class=\"mt-4\"><div class=\"mb-3\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userEmail\" placeholder=\"Enter username or email\" required type=\"email\"></div></div>\r\n                            <div class=\"mb-3\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Enter password\" required type=\"password\"></div></div>\r\n                            <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" id=\"rememberMe\" type=\"checkbox\">\r\n                                    <label class=\"form-check-label\" for=\"rememberMe\">Keep me signed in</label></div>\r\n                                <a class=\"text-decoration-underline link-offset-3 text-muted\" href=\"/blazor/auth-split/reset-pass\">Forgot Password?</a></div>\r\n                            <div class=\"d-grid\"><button class=\"btn btn-primary fw-bold py-2\" type=\"submit\">Sign In</button></div></form></div>\r\n                    ";

    /// <summary>
    /// This footer is passed in place of ReturnToSignIn, since that footer would link this page
    /// back to itself.
    /// </summary>
    private const string CreateAccountLink = "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        New here?\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth-split/sign-up\">Create\r\n                            an account</a></p>\r\n                    ";

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // col-md-auto sizes the form column to its content from the medium breakpoint up, one
        // breakpoint earlier than the col-xl-auto pages.
        AuthSplitShell.Render(builder, "col-md-auto", Content, CreateAccountLink);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Script setup runs once after the first render, when browser interop is available, and
        // each call is awaited so the two loaders run one after the other.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
