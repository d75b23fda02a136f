/*
 * Renders the forgot-password page: the shared split layout with an email field, a terms checkbox
 * and a send button, plus the return-to-sign-in footer. After the first render it calls only the
 * global configuration and apps loaders, with no page-specific scripts.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit;

[Route("/blazor/auth-split/reset-pass")]
[InteractiveServerMode]
public class ResetPass : ComponentBase
{
    /// <summary>
    /// The email input is required and typed as email, and the terms checkbox starts unchecked
    /// here, unlike on the new-password form.
    /// </summary>
    private const string Content = "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Forgot Password?</h4>\r\n                        <p class=\"text-muted auth-sub-text mx-auto\">Enter your email address and we'll send you a link\r\n                            to reset your password.</p>\r\n                        <form class=\"mt-4\"><div class=\"mb-3\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userEmail\" placeholder=\"Enter email\" required type=\"email\"></div></div>\r\n                            <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" id=\"termAndPolicy\" type=\"checkbox\">\r\n                                    <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &amp;\r\n                                        Policy</label></div></div>\r\n                            <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Send Request</button></div></form></div>\r\n                    ";

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthSplitShell.Render(builder, "col-xl-auto", Content, AuthSplitShell.ReturnToSignIn);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Because of the firstRender check, this runs once per component instance, and the two
        // awaits make loadConfig finish before loadApps starts.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
