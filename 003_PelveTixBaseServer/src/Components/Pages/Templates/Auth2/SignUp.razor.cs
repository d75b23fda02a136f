/*
 * Renders a static registration page in the same two-column card layout as the sign-in page. It
 * has name, email and password fields, a terms checkbox, a link back to sign-in and a year footer.
 * On the first interactive render it imports a password script module and then calls global setup
 * functions in a fixed order. The module reference is kept in _module for the life of the
 * component. The markup has no bindings, so field values stay in the browser.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;


namespace PelveTix.Base.Server.Components.Pages.Templates.Auth2;


[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-2-sign-up")]
[SignUp.InteractiveServerRenderMode]
public class SignUp : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Null until the first render completes the dynamic import.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Evaluated when the instance is built, so a component that lives past the end of the year
    /// keeps the old value.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

    // https://learn.microsoft.com/en-us/aspnet/core/blazor/call-javascript-from-dotnet?view=aspnetcore-9.0#lifecycle

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render, when the DOM that the scripts look for exists.
        if (firstRender)
        {
            // Uses the JS import function to load the module and return a reference to it.
            // Awaiting it before loadAuthPassword means anything the module runs at load time has
            // finished first. A failed load throws and skips the three calls below.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>(
                "import", "/base/inspinia-blazor/js/templates/auth-password.js");
            // Called as a global on the window, not through _module, so it resolves only if
            // something has put that name on the global scope.
            await JsRuntime.InvokeVoidAsync("loadAuthPassword");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box d-flex align-items-center");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row align-items-center justify-content-center");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-xl-10");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card rounded-4");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row justify-content-between g-0");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-lg-6");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card-body");
        builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Register to IN+</h4>\r\n                                    <p class=\"text-muted w-lg-75 mx-auto\">Let’s get you started. Create your account by\r\n                                        entering your details below.</p></div>\r\n\r\n                                ");
        // The password group carries data-password="bar" and an empty password-bar div, which are
        // hooks left in the markup for page script. The checkbox starts checked and, like the
        // other inputs, is not bound to any field.
        builder.AddMarkupContent(17, "<form><div class=\"mb-3\"><label for=\"userName\" class=\"form-label\">Name <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-user text-muted fs-xl\"></i></span>\r\n                                            <input type=\"text\" class=\"form-control\" id=\"userName\" placeholder=\"Sam P.\" required></div></div>\r\n\r\n                                    <div class=\"mb-3\"><label for=\"userEmail\" class=\"form-label\">Email address <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-mail text-muted fs-xl\"></i></span>\r\n                                            <input type=\"email\" class=\"form-control\" id=\"userEmail\" placeholder=\"you@example.com\" required></div></div>\r\n\r\n                                    <div class=\"mb-3\" data-password=\"bar\"><label for=\"userPassword\" class=\"form-label\">Password <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-lock-password text-muted fs-xl\"></i></span>\r\n                                            <input type=\"password\" class=\"form-control\" id=\"userPassword\" placeholder=\"••••••••\" required></div>\r\n                                        <div class=\"password-bar my-2\"></div>\r\n                                        <p class=\"text-muted fs-xs mb-0\">Use 8+ characters with letters, numbers &\r\n                                            symbols.</p></div>\r\n\r\n                                    <div class=\"mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" checked id=\"termAndPolicy\">\r\n                                            <label class=\"form-check-label\" for=\"termAndPolicy\">Agree the Terms &\r\n                                                Policy</label></div></div>\r\n\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Create Account\r\n                                        </button></div></form>\r\n\r\n                                ");
        // Relative link, resolved against the document's base URI.
        builder.AddMarkupContent(18, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                                    Already have an account? <a href=\"auth-2-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Login</a></p>\r\n\r\n                                ");
        builder.OpenElement(19, "p");
        builder.AddAttribute(20, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(21, "\r\n                                    © 2014 -\r\n                                    ");
        builder.AddContent(22, FullYear);
        // Unlike the other pages, the text after the year is added with AddMarkupContent. It goes
        // in unencoded and must stay valid HTML.
        builder.AddMarkupContent(23, " INSPINIA — by ");
        builder.AddMarkupContent(24, "<span class=\"fw-semibold\">WebAppLayers</span>");
        // These three closes end the footer p, card-body and the left column. The six below close
        // the row, card, column, row, container and outer auth-box div, balancing the nine opens.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(25, "\r\n\r\n                        ");
        builder.AddMarkupContent(26, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Private attribute nested in the component. Its Mode returns RenderMode.InteractiveServer,
    /// the mode needed for the JS calls above.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
