/*
 * Renders the email-verified confirmation page: the shared split layout with a checkmark image, a
 * heading and a single button, followed by the return-to-sign-in footer. After the first render it
 * runs only the global configuration and apps loaders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit;

[Route("/blazor/auth-split/success-mail")]
[InteractiveServerMode]
public class SuccessMail : ComponentBase
{
    private const string Content = "<div class=\"mt-auto text-center\"><form><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img alt=\"dark logo\" height=\"64\" src=\"/base/inspinia-blazor/images/checkmark.png\"></div></div></div>\r\n                            <h4 class=\"fw-bold text-center mb-4\">Well Done! Email verified Successfully</h4>\r\n                            <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Bake to\r\n                                    Dashboard</button></div></form></div>\r\n                    ";

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Like the reset page, it uses the col-xl-auto column and the shared return footer.
        AuthSplitShell.Render(builder, "col-xl-auto", Content, AuthSplitShell.ReturnToSignIn);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // No page-specific modules are imported here; only the two shared loaders run, once, in
        // order.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
