/*
 * Renders the account-creation page: the shared split layout with name, email and password fields,
 * a terms checkbox and a create button, followed by a link back to sign-in. After the first render
 * it imports the password page module and calls the global password loader, then the configuration
 * and apps loaders. The password input is wrapped in the same data-password bar structure that the
 * new-password page uses with the same script.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit;

[Route("/blazor/auth-split/sign-up")]
[InteractiveServerMode]
public class SignUp : ComponentBase
{
    /// <summary>
    /// The data-password container and empty password-bar div surround the password input, matching
    /// the structure on the new-password page.
    /// </summary>
    private const string Content = "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Create New Account</h4>\r\n                        <p class=\"text-muted auth-sub-text mx-auto\">Let’s get you Sign Up. Enter your email and password\r\n                            to continue.</p>\r\n                        <form class=\"mt-4\"><div class=\"mb-3\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userName\" placeholder=\"Enter name\" required type=\"text\"></div></div>\r\n                            <div class=\"mb-3\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userEmail\" placeholder=\"Enter email\" required type=\"email\"></div></div>\r\n                            <div class=\"mb-3\" data-password=\"bar\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Enter password\" required type=\"password\"></div>\r\n                                <div class=\"password-bar my-2\"></div>\r\n                                <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers &amp; symbols.\r\n                                </p></div>\r\n                            <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" id=\"termAndPolicy\" type=\"checkbox\">\r\n                                    <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &amp;\r\n                                        Policy</label></div></div>\r\n                            <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Create Account</button></div></form></div>\r\n                    ";

    /// <summary>
    /// The footer links to the sign-in route with its own wording, rather than using the shared
    /// ReturnToSignIn fragment.
    /// </summary>
    private const string LoginLink = "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Already have an account?\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth-split/sign-in\">Login</a></p>\r\n                    ";

    /// <summary>
    /// Holds the module reference returned by the password script import.
    /// </summary>
    private IJSObjectReference? _module0;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthSplitShell.Render(builder, "col-md-auto", Content, LoginLink);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Only the password script is imported, not the two-factor one, since this form has no
        // code inputs; the import is awaited before loadAuthPassword is called.
        if (firstRender)
        {
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-password.js");
            await JsRuntime.InvokeVoidAsync("loadAuthPassword");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
