/*
 * Renders a PIN entry page with six single-box password inputs, a confirm button, a sign-in link
 * and a year footer. After the first interactive render, it dynamically imports a two-factor
 * script and keeps the returned module in a field. It then calls three global setup functions by
 * name, in a fixed order. The import has to finish before those calls, and the C# itself never
 * reads or submits any of the inputs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-3-login-pin")]
[LoginPin.InteractiveServerRenderMode]
public class LoginPin : ComponentBase
{
    [Inject]
    IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Set once from the server clock when the instance is built, and shown in the footer through
    /// AddContent.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

    /// <summary>
    /// Assigned on the first render from the browser's dynamic import, and stays null until then.
    /// </summary>
    IJSObjectReference _module;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Six OpenElement calls, for the box, row, column, card, card body and footer, are each
        // closed at the end, innermost first.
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
                        // The six password inputs inside the two-factor container are identical
                        // and each is marked required, so browser validation blocks submission
                        // while any box is empty. No C# handler is attached to them or to the
                        // confirm button.
                        builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><h4 class=\"fw-bold\">Welcome to PelveTix</h4>\r\n                        <p class=\"text-muted mx-auto mb-5\">This screen is locked. Enter your PIN to continue.</p>\r\n\r\n                        <div class=\"text-center mb-4\"><img src=\"/base/inspinia-blazor/images/users/user-1.jpg\" class=\"rounded-circle img-thumbnail avatar-xxl mb-2\" alt=\"thumbnail\">\r\n                            <h5 class=\"fs-md\">Jordan K.</h5></div>\r\n\r\n                        <form><label class=\"form-label d-flex\">Enter your 6-digit code <span class=\"text-danger\">*</span></label>\r\n                            <div class=\"d-flex gap-2 mb-3 two-factor\"><input type=\"password\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                <input type=\"password\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                <input type=\"password\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                <input type=\"password\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                <input type=\"password\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required>\r\n                                <input type=\"password\" class=\"form-control py-2 bg-light bg-opacity-40 border-light text-center\" required></div>\r\n\r\n                            <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Confirm</button></div></form></div>\r\n\r\n                    ");
                        // The extra sign-in paragraph takes sequence 13, so the footer numbers
                        // here run 14 to 19. They only need to stay unique and ascending within
                        // this method.
                        builder.AddMarkupContent(13, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                        Not you? Return to <a href=\"auth-3-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p>\r\n\r\n                    ");

                            builder.OpenElement(14, "p");
                            builder.AddAttribute(15, "class", "text-center text-muted mt-auto mb-0");
                            builder.AddMarkupContent(16, "\r\n                        © 2014 - ");
                            // The year goes in as encoded text, not markup.
                            builder.AddContent(17, FullYear);
                            builder.AddContent(18, " Inspinia By ");
                            builder.AddMarkupContent(19, "<span class=\"fw-semibold\">WebAppLayers</span>");
                            builder.CloseElement();

                        builder.CloseElement();
                    builder.CloseElement();
                builder.CloseElement();
            builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// All script work waits for the first render, because OnAfterRenderAsync is not called during
    /// prerendering, and the inputs only exist in the browser after rendering.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Calling the identifier import invokes the browser's dynamic import with the absolute
            // script path and resolves to the module object. If the file fails to load, the
            // awaited call throws and none of the later setup calls run.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", 
                "/base/inspinia-blazor/js/templates/auth-two-factor.js");

            // Called after the import has been awaited, so the script has already run. The call is
            // made by name on the global object, not through the stored module reference.
            await JsRuntime.InvokeVoidAsync("loadTwoFactor");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Gives this page interactive server rendering without a separate render-mode declaration.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
