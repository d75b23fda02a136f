/*
 * Renders a static verification-code page in the same two-column card as the other auth pages. It
 * shows a header, a line with a masked destination, six code inputs, resend and sign-in links, and
 * a year footer. After the first interactive render it imports a two-factor script module, then
 * calls loadTwoFactor, loadConfig and loadApps in that order. Nothing in the markup is bound to
 * the component, so the entered code never reaches this class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;


namespace PelveTix.Base.Server.Components.Pages.Templates.Auth2;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-2-two-factor")]
[TwoFactor.InteractiveServerRenderMode]
public class TwoFactor : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Holds the module reference imported on the first render; null before that.
    /// </summary>
    private IJSObjectReference? _module;

    public string FullYear = DateTime.Now.Year.ToString();

    // https://learn.microsoft.com/en-us/aspnet/core/blazor/call-javascript-from-dotnet?view=aspnetcore-9.0#lifecycle
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once per instance, after render, so the rendered inputs are in place before any
        // script call.
        if (firstRender)
       {
            // The import is awaited before loadTwoFactor, which is invoked as a window global
            // rather than through _module. This order means the module has finished loading before
            // that name is looked up. If the import fails, the exception skips all three calls.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>(
                "import", "/base/inspinia-blazor/js/templates/auth-two-factor.js");
            await JsRuntime.InvokeVoidAsync("loadTwoFactor");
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
        builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a>\r\n                                    <h4 class=\"fw-bold mt-4\">Request sent Successfully ! | IN+</h4></div>\r\n\r\n                                ");
        // The masked destination is a literal in the markup, not a value from the component.
        builder.AddMarkupContent(17, "<div class=\"text-center mb-4\"><h5 class=\"text-muted fs-base mb-3\">We've emailed you a 6-digit verification code we\r\n                                        sent to</h5>\r\n\r\n                                    <div class=\"fw-bold fs-3\">******6789</div></div>\r\n\r\n                                ");
        // The six inputs sit inside the div with the two-factor class and have no ids, names or
        // bindings. They are password-typed, so entered characters are masked on screen.
        builder.AddMarkupContent(18, "<form><label class=\"form-label\">Enter your 6-digit code <span class=\"text-danger\">*</span></label>\r\n                                    <div class=\"d-flex gap-2 two-factor mb-3\"><input type=\"password\" class=\"form-control text-center\" required>\r\n                                        <input type=\"password\" class=\"form-control text-center\" required>\r\n                                        <input type=\"password\" class=\"form-control text-center\" required>\r\n                                        <input type=\"password\" class=\"form-control text-center\" required>\r\n                                        <input type=\"password\" class=\"form-control text-center\" required>\r\n                                        <input type=\"password\" class=\"form-control text-center\" required></div>\r\n\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Confirm</button></div></form>\r\n\r\n                                ");
        // Both links point at "#", so following them changes only the URL fragment.
        builder.AddMarkupContent(19, "<p class=\"mt-4 text-muted text-center mb-4\">Don’t have a code? <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Resend</a> or <a href=\"#\" class=\"text-decoration-underline link-offset-2 fw-semibold\">Call Us</a></p>\r\n                                ");
        // Relative link, resolved against the document's base URI rather than this component's
        // route.
        builder.AddMarkupContent(20, "<p class=\"text-muted text-center mb-0\">\r\n                                    Return to <a href=\"auth-sign-in\" class=\"text-decoration-underline link-offset-3 fw-semibold\">Sign in</a></p>\r\n\r\n                                ");
        builder.OpenElement(21, "p");
        builder.AddAttribute(22, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(23, "\r\n                                    © 2014 - ");
        // Encoded by AddContent, unlike the raw markup around it.
        builder.AddContent(24, FullYear);
        builder.AddContent(25, " Inspinia By ");
        builder.AddMarkupContent(26, "<span class=\"fw-semibold\">WebAppLayers</span>");
        // Closes the footer p, card-body and the left column, so the side column added next
        // becomes their sibling in the row. The six closes below end the row, the card and the
        // four outer divs, balancing the nine elements opened.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(27, "\r\n\r\n                        ");
        builder.AddMarkupContent(28, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Private nested attribute whose Mode selects InteractiveServer. Without that mode, the
    /// after-render JS calls would not run.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
