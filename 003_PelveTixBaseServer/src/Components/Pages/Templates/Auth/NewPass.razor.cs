/*
 * Renders the set-new-password page: the shared auth frame with a heading and a code-sent notice,
 * and a card with a disabled email field, six code inputs, a password field with a strength bar, a
 * confirm field, a terms checkbox and an update button. Resend and sign-in links follow the form.
 * After the first render it imports two page scripts in sequence and runs their global load
 * functions, then loadConfig and loadApps. All content is fixed HTML with no bindings, so input
 * never reaches this component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth;

/// <summary>
/// New Password page (New Password template).
/// Loads the two-factor and password scripts and runs the theme's loadConfig and loadApps scripts via JS interop.
/// </summary>
[Route("/blazor/auth/new-pass")]
[RenderModeInteractiveServer]
public class NewPass : ComponentBase
{
    private const string BrandMarkup =
        "<div class=\"auth-brand text-center mb-4\"><a class=\"logo-dark\" href=\"/\"><img alt=\"dark logo\" src=\"/base/inspinia-blazor/images/logo-black.png\"></a>\r\n                    <a class=\"logo-light\" href=\"/\"><img alt=\"logo\" src=\"/base/inspinia-blazor/images/logo.png\"></a>\r\n                    <h4 class=\"fw-bold mt-3\">Setup New Password !</h4>\r\n                    <p class=\"text-muted w-lg-75 mx-auto\">We've emailed you a 6-digit verification code. Please enter it\r\n                        below to confirm your email address</p></div>\r\n                ";

    /// <summary>
    /// The email input is disabled and has no value attribute, so it shows only its placeholder and
    /// is left out of any form submission. The password block is tagged data-password="bar" and
    /// holds an empty password-bar div. The 8+ character hint is text only; nothing in this
    /// component checks it. The Resend and Call Us links point at # and stay on the page.
    /// </summary>
    private const string CardMarkup =
        "<div class=\"card p-4\"><form><div class=\"mb-3\"><label class=\"form-label\" for=\"userEmail\">\r\n                                Email address\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input class=\"form-control\" disabled id=\"userEmail\" placeholder=\"you@example.com\" type=\"email\"></div></div>\r\n                        <div class=\"mb-3\"><label class=\"form-label\">\r\n                                Enter your 6-digit code\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"d-flex gap-2 two-factor\"><input class=\"form-control text-center\" required type=\"text\">\r\n                                <input class=\"form-control text-center\" required type=\"text\">\r\n                                <input class=\"form-control text-center\" required type=\"text\">\r\n                                <input class=\"form-control text-center\" required type=\"text\">\r\n                                <input class=\"form-control text-center\" required type=\"text\">\r\n                                <input class=\"form-control text-center\" required type=\"text\"></div></div>\r\n                        <div class=\"mb-3\" data-password=\"bar\"><label class=\"form-label\" for=\"userPassword\">\r\n                                Password\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input class=\"form-control\" id=\"userPassword\" placeholder=\"••••••••\" required type=\"password\"></div>\r\n                            <div class=\"password-bar my-2\"></div>\r\n                            <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers &amp; symbols.</p></div>\r\n                        <div class=\"mb-3\"><label class=\"form-label\" for=\"userNewPassword\">\r\n                                Confirm New Password\r\n                                <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"input-group\"><input class=\"form-control\" id=\"userNewPassword\" placeholder=\"••••••••\" required type=\"password\"></div></div>\r\n                        <div class=\"mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" id=\"termAndPolicy\" type=\"checkbox\">\r\n                                <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &amp; Policy</label></div></div>\r\n                        <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Update Password</button></div></form>\r\n                    <p class=\"mt-4 text-muted text-center mb-4\">\r\n                        Don’t have a code?\r\n                        <a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Resend</a>\r\n                        or\r\n                        <a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Call Us</a></p>\r\n                    <p class=\"text-muted text-center mb-0\">\r\n                        Return to\r\n                        <a class=\"text-decoration-underline link-offset-3 fw-semibold\" href=\"/blazor/auth/sign-in\">Sign in</a></p></div>\r\n                ";

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// These hold the references returned by the two imports. The load functions below are called
    /// through JsRuntime, not through these references.
    /// </summary>
    private IJSObjectReference? _module0;

    /// <summary>
    /// This is the reference for the password script, kept the same way as _module0.
    /// </summary>
    private IJSObjectReference? _module1;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AuthPageFrame.Render(builder, BrandMarkup, CardMarkup);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The imports run one after the other, and both finish before either load function is
            // called. So each global function is looked up only after both scripts have been
            // evaluated.
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");
            _module1 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-password.js");
            // The order is two-factor setup, password setup, then the theme's config and app
            // scripts. A failure in any awaited call skips every call after it.
            await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");
            await JsRuntime.InvokeVoidAsync("loadAuthPassword");

            await JsRuntime.InvokeVoidAsync("loadConfig");

            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
