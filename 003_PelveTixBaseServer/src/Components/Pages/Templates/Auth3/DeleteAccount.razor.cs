/*
 * Builds an account-deactivated page by hand from a render tree: a side image column, a logo
 * header, a message with a reactivate button, and a footer. Only the footer year comes from C#;
 * the rest is fixed markup. After the first render, two global browser functions are called once,
 * one after the other. The page runs in interactive server mode through a nested attribute class,
 * so that hook and its script calls run over the live server connection.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Auth3;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-3-delete-account")]
[DeleteAccount.InteractiveServerRenderMode]
public class DeleteAccount : ComponentBase
{
    [Inject]
    IJSRuntime JsRuntime { get; set; }

    /// <summary>
    /// Read once, when the component instance is created, from the server's local clock; a page
    /// left open across a new year shows the old year until a new instance is made.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();

    /// <summary>
    /// Every OpenElement must be matched by a CloseElement in nesting order. The integer sequence
    /// numbers are fixed literals so the diff can line up frames between renders; keep them unique
    /// and ascending inside this method when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box p-0 w-100");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row w-100 g-0");
            // Raw markup is inserted as-is and is not split into diffable frames, so nothing
            // inside it can carry C# values or event handlers.
            builder.AddMarkupContent(4, "<div class=\"col\"><div class=\"h-100 position-relative card-side-img rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>\r\n\r\n        ");

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "col-xl-auto");

                    builder.OpenElement(7, "div");
                    builder.AddAttribute(8, "class", "card auth-box-form border-0 mb-0");

                        builder.OpenElement(9, "div");
                        builder.AddAttribute(10, "class", "card-body min-vh-100 d-flex flex-column justify-content-center");
                        builder.AddMarkupContent(11, "<div class=\"auth-brand text-center\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                        <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                    ");
                        builder.AddMarkupContent(12, "<div class=\"mt-auto text-center\"><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img src=\"/base/inspinia-blazor/images/delete.png\" alt=\"dark logo\" height=\"64\"></div></div></div>\r\n\r\n                        <h4 class=\"fw-bold text-center mb-3\">Account Deactivated</h4>\r\n                        <p class=\"text-muted text-center mb-4\">Your account is currently inactive. Reactivate now to\r\n                            regain access to all features and opportunities.</p>\r\n\r\n                        <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Reactivate Now</button></div></div>\r\n\r\n                    ");

                            builder.OpenElement(13, "p");
                            builder.AddAttribute(14, "class", "text-center text-muted mt-auto mb-0");
                            builder.AddMarkupContent(15, "\r\n                        © 2014 - ");
                            // AddContent writes the year as HTML-encoded text, unlike the raw
                            // markup strings on either side.
                            builder.AddContent(16, FullYear);
                            builder.AddContent(17, " Inspinia By ");
                            builder.AddMarkupContent(18, "<span class=\"fw-semibold\">WebAppLayers</span>");
                            builder.CloseElement();

                        builder.CloseElement();
                    builder.CloseElement();
                builder.CloseElement();
            builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// OnAfterRenderAsync does not run during prerendering, and the first interactive render is the
    /// first point where the page's elements exist in the browser. Later renders skip the calls.
    /// Each call is awaited, so loadConfig finishes before loadApps starts, and a missing global
    /// function is thrown here as a JSException.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// A private nested subclass lets the class carry its own attribute whose Mode is
    /// InteractiveServer.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
