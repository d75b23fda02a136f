/*
 * Renders a static sign-in page as a two-column card. The card holds a branded header, an email
 * and password form, links to the reset and sign-up pages, a footer with the current year and a
 * decorative side column. The tree is built by hand in BuildRenderTree with fixed sequence
 * numbers. The component runs in interactive server mode through the nested attribute, so
 * OnAfterRenderAsync can call page scripts once the markup exists in the browser. The form has no
 * bindings or handlers here, so nothing typed into it reaches this class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;


namespace PelveTix.Base.Server.Components.Pages.Templates.Auth2;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-2-sign-in")]
[SignIn.InteractiveServerRenderMode]
public class SignIn : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Captured once at construction from DateTime.Now, so it reflects the server's local time
    /// zone, not the visitor's.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();


    // https://learn.microsoft.com/en-us/aspnet/core/blazor/call-javascript-from-dotnet?view=aspnetcore-9.0#lifecycle
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // JS interop needs the rendered DOM, so the calls wait until after render, and firstRender
        // stops them repeating on later renders. loadConfig is awaited before loadApps starts.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Eight nested divs are opened down to card-body. The three CloseElement calls after the
        // footer close the footer p, card-body and the left column, and the final six close the
        // rest. This places the side column inside the row as the left column's sibling.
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
        // Both logo links are always emitted; which one is visible is left to the logo-dark and
        // logo-light classes in the stylesheet.
        builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Welcome to PelveTix</h4>\r\n                                    <p class=\"text-muted w-lg-75 mx-auto\">Let’s get you signed in. Enter your email and\r\n                                        password to continue.</p></div>\r\n\r\n                                ");
        // Inserted as raw HTML, so the diff treats it as one unit. The inputs have ids for their
        // labels but no name attributes or bindings, so this class never sees their values.
        builder.AddMarkupContent(17, "<form><div class=\"mb-3\"><label for=\"userEmail\" class=\"form-label\">Email address <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-mail text-muted fs-xl\"></i></span>\r\n                                            <input type=\"email\" class=\"form-control\" id=\"userEmail\" placeholder=\"you@example.com\" required></div></div>\r\n\r\n                                    <div class=\"mb-3\"><label for=\"userPassword\" class=\"form-label\">Password <span class=\"text-danger\">*</span></label>\r\n                                        <div class=\"input-group\"><span class=\"input-group-text bg-light\"><i class=\"ti ti-lock-password text-muted fs-xl\"></i></span>\r\n                                            <input type=\"password\" class=\"form-control\" id=\"userPassword\" placeholder=\"••••••••\" required></div></div>\r\n\r\n                                    <div class=\"d-flex justify-content-between align-items-center mb-3\"><div class=\"form-check\"><input class=\"form-check-input form-check-input-light fs-14\" type=\"checkbox\" id=\"rememberMe\">\r\n                                            <label class=\"form-check-label\" for=\"rememberMe\">Keep me signed in</label></div>\r\n                                        <a href=\"auth-2-reset-pass\" class=\"text-decoration-underline link-offset-3 text-muted\">Forgot\r\n                                            Password?</a></div>\r\n\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Sign In</button></div></form>\r\n\r\n                                ");
        // The sign-up link is relative, so it resolves against the document's base URI rather than
        // against this component's route.
        builder.AddMarkupContent(18, "<p class=\"text-muted text-center mt-4 mb-0\">\r\n                                    New here? <a href=\"auth-2-sign-up\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Create an\r\n                                        account</a></p>\r\n\r\n                                ");
        builder.OpenElement(19, "p");
        builder.AddAttribute(20, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(21, "\r\n                                    © 2014 - ");
        // Encoded as text by AddContent, unlike the raw markup calls around it.
        builder.AddContent(22, FullYear);
        builder.AddContent(23, " Inspinia By ");
        builder.AddMarkupContent(24, "<span class=\"fw-semibold\">WebAppLayers</span>");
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
    /// Private nested attribute, applied to the class above. Its Mode makes the page render as
    /// InteractiveServer.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
