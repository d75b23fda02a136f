/*
 * Renders a fixed registration page over an interactive Blazor Server circuit. BuildRenderTree
 * wraps two constant HTML blocks, a brand header and a sign-up form card, in nested layout divs,
 * then adds a footer line that carries the current year. After the first interactive render,
 * OnAfterRenderAsync imports a page script and then calls several global JavaScript functions by
 * name, in a fixed order. No C# handlers are bound to the form, and none of its inputs are read
 * back.
 */
using PelveTix.Base.Server.Components.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth1;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-sign-up")]
[SignUp.ServerRenderMode]
public class SignUp : ComponentBase
{
    /// <summary>
    /// A raw string literal: indentation up to the closing quotes is stripped, and AddMarkupContent
    /// emits the result as unencoded HTML.
    /// </summary>
    private const string BrandMarkup = """
        <div class="auth-brand text-center mb-4"><a href="/" class="logo-dark"><img src="/base/inspinia-blazor/images/logo-black.png" alt="dark logo" height="32"></a>
            <a href="/" class="logo-light"><img src="/base/inspinia-blazor/images/logo.png" alt="logo" height="32"></a>
            <h4 class="fw-bold mt-3">Register to IN+</h4>
            <p class="text-muted w-lg-75 mx-auto">Let’s get you started. Create your account by entering your
                details below.</p></div>
        """;

    private const string CardMarkup = """
        <div class="card p-4 rounded-4"><form><div class="mb-3"><label for="userName" class="form-label">Name <span class="text-danger">*</span></label>
                    <div class="input-group"><input type="text" class="form-control" id="userName" placeholder="Jordan K." required></div></div>

                <div class="mb-3"><label for="userEmail" class="form-label">Email address <span class="text-danger">*</span></label>
                    <div class="input-group"><input type="email" class="form-control" id="userEmail" placeholder="you@example.com" required></div></div>

                <div class="mb-3" data-password="bar"><label for="userPassword" class="form-label">Password <span class="text-danger">*</span></label>
                    <div class="input-group"><input type="password" class="form-control" id="userPassword" placeholder="••••••••" required></div>
                    <div class="password-bar my-2"></div>
                    <p class="text-muted fs-xs mb-0">Use 8+ characters with letters, numbers & symbols.</p></div>

                <div class="mb-3"><div class="form-check"><input class="form-check-input form-check-input-light fs-14" type="checkbox" id="termAndPolicy">
                        <label class="form-check-label" for="termAndPolicy">Agree the Terms & Policy</label></div></div>

                <div class="d-grid"><button type="submit" class="btn btn-primary fw-semibold py-2">Create Account</button></div></form>

            <p class="text-muted text-center mt-4 mb-0">
                Already have an account? <a href="auth-sign-in" class="text-decoration-underline link-offset-3 fw-semibold">Login</a></p></div>
        """;

    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Computed once when the instance is created, from local server time, so the footer year stays
    /// fixed for that instance's lifetime.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

    /// <summary>
    /// The sequence numbers 0 to 15 are constants so that render diffing can match frames between
    /// renders. The five OpenElement calls at 0, 2, 4, 6 and 10 are closed by the five CloseElement
    /// calls at the end, innermost first.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box overflow-hidden align-items-center d-flex");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row justify-content-center");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-xxl-4 col-md-6 col-sm-8");
        builder.AddMarkupContent(8, BrandMarkup);
        builder.AddMarkupContent(9, CardMarkup);
        builder.OpenElement(10, "p");
        builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(12, "© 2014 - ");
        builder.AddContent(13, FullYear);
        builder.AddContent(14, " Inspinia By ");
        builder.AddMarkupContent(15, "<span class=\"fw-semibold\">WebAppLayers</span>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Only the first pass does any work. This method is not called during static prerendering, so
    /// the interop below runs only once the circuit is interactive.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/auth-password.js");
            // These names are resolved on the global JavaScript scope through JsRuntime, not
            // through _module. A JSException from any call skips the calls after it.
            await JsRuntime.InvokeVoidAsync("loadAuthPassword");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private sealed class ServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
