/*
 * Renders a static page that confirms email verification, using the same nested layout and footer
 * as the other auth templates. The brand header and a card with a checkmark image and a submit
 * button are emitted as constant markup. After the first interactive render, two global JavaScript
 * functions are invoked in sequence. No page-specific script is imported, and no C# handlers are
 * attached to the form.
 */
using PelveTix.Base.Server.Components.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth1;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-success-mail")]
[SuccessMail.ServerRenderMode]
public class SuccessMail : ComponentBase
{
    private const string BrandMarkup = """
        <div class="auth-brand text-center mb-4"><a href="/" class="logo-dark"><img src="/base/inspinia-blazor/images/logo-black.png" alt="dark logo" height="32"></a>
            <a href="/" class="logo-light"><img src="/base/inspinia-blazor/images/logo.png" alt="logo" height="32"></a>
            <h4 class="fw-bold mt-3">Welcome to PelveTix</h4>
            <p class="text-muted w-lg-75 mx-auto">Awesome! You’ve read the important message like a pro.</p></div>
        """;

    /// <summary>
    /// The button sits inside a plain form with no bound handler, so the component itself reacts to
    /// nothing when it is pressed.
    /// </summary>
    private const string CardMarkup = """
        <div class="card p-4 rounded-4"><form><div class="mb-4"><div class="avatar-xxl mx-auto mt-2"><div class="avatar-title bg-light-subtle border border-light border-dashed rounded-circle"><img src="/base/inspinia-blazor/images/checkmark.png" alt="dark logo" height="64"></div></div></div>

                <h4 class="fw-bold text-center mb-4">Well Done! Email verified Successfully</h4>

                <div class="d-grid"><button type="submit" class="btn btn-primary fw-semibold py-2">Bake to Dashboard</button></div></form></div>
        """;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;
    /// <summary>
    /// Set at construction from DateTime.Now. Every render of this instance reuses the same string.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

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
    /// The firstRender guard limits the interop to a single run for each component instance.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Awaited one after the other, so loadApps starts only after loadConfig has completed
            // without throwing.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A private nested attribute that selects InteractiveServer for this page. It is applied above
    /// as SuccessMail.ServerRenderMode.
    /// </summary>
    private sealed class ServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
