/*
 * Renders the account-deactivated page: the shared auth frame filled with a logo block and a card
 * holding an image, a notice and a reactivate button. The markup is fixed text, so every render
 * produces the same output. Once the first interactive render has reached the browser, it calls
 * the global loadConfig and loadApps JavaScript functions in that order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// Account deletion / deactivation page (Delete Account template).
/// Runs the theme's loadConfig and loadApps scripts via JS interop.
/// </summary>
[Route("/blazor/auth/delete-account")]
[RenderModeInteractiveServer]
public class DeleteAccount : ComponentBase
{
    private const string BrandMarkup =
        "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a></div>\r\n                ";

    /// <summary>
    /// This is static HTML only. No handler or binding is attached to the button, so clicks on it
    /// never reach this component.
    /// </summary>
    private const string CardMarkup =
        "<div class=\"card p-4\"><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img alt=\"dark logo\" height=\"64\" src=\"/base/inspinia-blazor/images/delete.png\"></div></div></div>\r\n                    <h4 class=\"fw-bold text-center mb-3\">Account Deactivated</h4>\r\n                    <p class=\"text-muted text-center mb-4\">Your account is currently inactive. Reactivate now to regain\r\n                        access to all features and opportunities.</p>\r\n                    <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Reactivate Now</button></div></div>\r\n                ";

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthPageFrame.Render(builder, BrandMarkup, CardMarkup);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender is true only on the first render of this instance, so the scripts run once
        // and not on later re-renders. Awaiting each call makes loadConfig finish before loadApps
        // starts.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");

            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
