/*
 * Renders a set-new-password page: a disabled email field, a six-box verification code, new and
 * confirm password fields with a strength bar area, a terms checkbox and a submit button. On the
 * first render, two script files are imported one after the other. Then four global setup
 * functions run in sequence: password, two-factor, config, apps. The form is raw markup, so no
 * value entered here reaches C#. The component's only dynamic content is the footer year.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-3-new-pass")]
[NewPass.InteractiveServerRenderMode]
public class NewPass : ComponentBase
{
    [Inject]
    IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Taken from the server clock once per instance and written into the footer as text.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

    /// <summary>
    /// Receives the module objects from the first-render imports, and holds whichever import was
    /// assigned last.
    /// </summary>
    IJSObjectReference _module;

    /// <summary>
    /// The hand-written tree opens six elements (box, row, column, card, card body, footer) and
    /// closes them in reverse at the end. The fixed sequence numbers must stay unique and ascending
    /// within this method for diffing to match frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box p-0 w-100");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row w-100 g-0");
            builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n\r\n        ");

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "col-xl-auto");

                    builder.OpenElement(7, "div");
                    builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");

                        builder.OpenElement(9, "div");
                        builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
                        builder.AddMarkupContent(11, "<div class=\"auth-brand mb-0 text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                    ");
                        // The email input is disabled, and under the HTML form rules disabled
                        // controls are not submitted. The six code boxes are plain text inputs
                        // marked required. The data-password container and the password-bar div
                        // are left for client-side code, since C# sets no values or handlers on
                        // them. The terms checkbox starts checked.
                        builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Setup New Password ! | IN++</h4>\r\n                        <p class=\"text-muted auth-sub-text mx-auto mb-4\">We've emailed you a 6-digit verification code.\r\n                            Please enter it below to confirm your Email Address.</p>\r\n\r\n                        <form><div class=\"mb-3\"><div class=\"input-group\"><input type=\"email\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userEmail\" placeholder=\"you@example.com\" disabled></div></div>\r\n\r\n                            <div class=\"mb-3\"><label class=\"form-label d-flex\">Enter your 6-digit code <span class=\"text-danger\">*</span></label>\r\n                                <div class=\"d-flex gap-2 two-factor\"><input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                    <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                    <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                    <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                    <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                    <input type=\"text\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required></div></div>\r\n\r\n                            <div class=\"mb-3\" data-password=\"bar\"><div class=\"input-group\"><input type=\"password\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Enter Password\" required></div>\r\n                                <div class=\"password-bar my-2\"></div>\r\n                                <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers & symbols.</p></div>\r\n\r\n                            <div class=\"mb-3\"><div class=\"input-group\"><input type=\"password\" class=\"form-control py-2 px-3 bg-light bg-opacity-40 border-light\" id=\"userPassword\" placeholder=\"Confirm New password\" required></div></div>\r\n\r\n                            <div class=\"mb-3 d-flex\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" checked id=\"termAndPolicy\">\r\n                                    <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &amp;\r\n                                        Policy</label></div></div>\r\n\r\n                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Update Password</button></div></form>\r\n\r\n                        <p class=\"mt-4 text-muted text-center mb-4\">Don’t have a code? <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Resend</a> or <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Call Us</a></p></div>\r\n\r\n                    ");
                        // The return link is relative, so the browser resolves it against the
                        // document base URI.
                        builder.AddMarkupContent(13, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Return to <a href=\"auth-3-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p>\r\n\r\n                    ");

                            builder.OpenElement(14, "p");
                            builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
                            builder.AddMarkupContent(16, "\r\n                        © 2014 - ");
                            // AddContent encodes the year string, so it is always shown as plain
                            // text.
                            builder.AddContent(17, FullYear);
                            builder.AddContent(18, " Inspinia By ");
                            builder.AddMarkupContent(19, "<span class=\"fw-semibold\">WebAppLayers</span>");
                            // This closes the footer paragraph, and the five closes after it
                            // unwind the card body, card, column, row and box.
                            builder.CloseElement();

                        builder.CloseElement();
                    builder.CloseElement();
                builder.CloseElement();
            builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Nothing here runs during prerendering or on later renders, because the method is only used
    /// on the first interactive render once the form elements exist in the browser.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Each import is awaited before the next begins, so the password script has loaded
            // before the two-factor script is requested. A failed load throws and skips every
            // later call.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                "/base/inspinia-blazor/js/templates/auth-password.js");

            // This assignment replaces the previous module reference in the field. The first
            // script has still already been loaded and run.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                "/base/inspinia-blazor/js/templates/auth-two-factor.js");

            // Both imports complete before this line, so the setup functions are called after
            // their scripts have run. The four awaited calls run strictly in sequence, and an
            // exception from any one stops the ones after it.
            await JsRuntime.InvokeVoidAsync("loadAuthPassword");
            await JsRuntime.InvokeVoidAsync("loadTwoFactor");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Supplies InteractiveServer as the mode for the class-level attribute, keeping the page
    /// connected to the server after load.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
