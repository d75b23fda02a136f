/*
 * Renders the set-new-password page at its route. The page is the shared split layout holding a
 * form for a six-digit code, a new password and its confirmation, followed by the
 * return-to-sign-in footer. The form is static markup with no .NET event handlers. After the first
 * render, the component imports two page script modules and then calls global loader functions for
 * the code boxes, the password field, configuration and apps. BuildRenderTree only emits markup,
 * and script setup waits for OnAfterRenderAsync, once the elements exist in the browser.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.AuthSplit;

[Route("/blazor/auth-split/new-pass")]
[InteractiveServerMode]
public class NewPass : ComponentBase
{
    /// <summary>
    /// The code is entered across six separate required text inputs inside a two-factor container
    /// rather than one field, and a data-password bar container wraps the first password input.
    /// </summary>
    private const string Content = "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Setup New Password!</h4>\r\n                        <p class=\"text-muted auth-sub-text mx-auto mb-4\">We've emailed you a 6-digit verification code.\r\n                            Please enter it below to confirm your Email Address.</p>\r\n                        <form><div class=\"mb-3\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" disabled id=\"userEmail\" placeholder=\"you@example.com\" type=\"email\"></div></div>\r\n                            <div class=\"mb-3\"><label class=\"form-label d-flex\">\r\n                                    Enter your 6-digit code\r\n                                    <span class=\"text-danger\">*</span></label>\r\n                                <div class=\"d-flex gap-2 two-factor\"><input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                    <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                    <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                    <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                    <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\">\r\n                                    <input class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required type=\"text\"></div></div>\r\n                            <div class=\"mb-3\" data-password=\"bar\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Enter Password\" required type=\"password\"></div>\r\n                                <div class=\"password-bar my-2\"></div>\r\n                                <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers &amp; symbols.\r\n                                </p></div>\r\n                            <div class=\"mb-3\"><div class=\"input-group\"><input class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Confirm New password\" required type=\"password\"></div></div>\r\n                            <div class=\"mb-3 d-flex\"><div class=\"form-check\"><input checked class=\"form-check-input form-check-input-light fs-14\" id=\"termAndPolicy\" type=\"checkbox\">\r\n                                    <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &amp;\r\n                                        Policy</label></div></div>\r\n                            <div class=\"d-grid\"><button class=\"btn btn-primary fw-semibold py-2\" type=\"submit\">Update Password</button></div></form>\r\n                        <p class=\"mt-4 text-muted text-center mb-4\">\r\n                            Don’t have a code?\r\n                            <a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Resend</a>\r\n                            or\r\n                            <a class=\"text-decoration-underline link-offset-2 fw-semibold\" href=\"#\">Call Us</a></p></div>\r\n                    ";

    /// <summary>
    /// Hold the JS module references returned by the dynamic imports for the lifetime of the
    /// component.
    /// </summary>
    private IJSObjectReference? _module0;
    private IJSObjectReference? _module1;
    
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Uses the wider col-xl-auto column, like the reset and success pages, rather than the
        // col-md-auto used by sign-in and sign-up.
        AuthSplitShell.Render(builder, "col-xl-auto", Content, AuthSplitShell.ReturnToSignIn);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render, because JavaScript interop is not available until the
        // component has rendered in the browser; later re-renders skip all script setup.
        if (firstRender)
        {
            // Both imports are awaited before any loader runs, so module evaluation finishes
            // first; if any awaited call throws, the remaining calls in this block are skipped.
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-two-factor.js");
            _module1 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/auth-password.js");
            // Loaders are looked up by name as global functions, not called through the module
            // references, and run strictly in sequence: two-factor, password, configuration, then
            // apps.
            await JsRuntime.InvokeVoidAsync("loadAuthTwoFactor");
            await JsRuntime.InvokeVoidAsync("loadAuthPassword");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
