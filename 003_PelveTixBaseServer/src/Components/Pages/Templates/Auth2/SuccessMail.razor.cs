/*
 * Renders a static confirmation page shown after an email address is verified, using the shared
 * two-column card. The card holds a logo header, a check-mark image, a heading, one submit button
 * and a year footer. Only the common loadConfig and loadApps scripts run, after the first render
 * in the interactive server mode set by the nested attribute.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;


namespace PelveTix.Base.Server.Components.Pages.Templates.Auth2;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-2-success-mail")]
[SuccessMail.InteractiveServerRenderMode]
public class SuccessMail : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Read once from the server's local clock when the component is created; re-renders reuse it.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();


    // https://learn.microsoft.com/en-us/aspnet/core/blazor/call-javascript-from-dotnet?view=aspnetcore-9.0#lifecycle

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The guard keeps the two global calls to the first render. loadApps waits for loadConfig
        // to finish, and an exception from either propagates out of the method.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Fixed sequence numbers let the diff pair frames across renders. New frames should get
        // unused numbers rather than reusing existing ones.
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
        builder.AddMarkupContent(16, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                                ");
        // The button submits a form that has no action or handler in this class, so the component
        // defines no navigation of its own.
        builder.AddMarkupContent(17, "<form><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img src=\"/base/inspinia-blazor/images/checkmark.png\" alt=\"dark logo\" height=\"64\"></div></div></div>\r\n\r\n                                    <h4 class=\"fw-bold text-center mb-4\">Well Done! Email verified Successfully</h4>\r\n\r\n\r\n                                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Bake to\r\n                                            Dashboard</button></div></form>\r\n\r\n                                ");
        builder.OpenElement(18, "p");
        builder.AddAttribute(19, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(20, "\r\n                                    © 2014 - ");
        // The only value encoded as text; the strings around it go in as raw markup.
        builder.AddContent(21, FullYear);
        builder.AddContent(22, " Inspinia By ");
        builder.AddMarkupContent(23, "<span class=\"fw-semibold\">WebAppLayers</span>");
        // Closes the footer p, card-body and the left column, so the side image column added next
        // sits beside it in the same row. The six closes after it finish the remaining wrappers.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(24, "\r\n\r\n                        ");
        builder.AddMarkupContent(25, "<div class=\"col-lg-6 d-none d-lg-block\"><div class=\"h-100 position-relative card-side-img rounded-end-4 rounded-end rounded-0 overflow-hidden\"><div class=\"p-4 card-img-overlay rounded-4 rounded-start-0 auth-overlay d-flex align-items-end justify-content-center\"></div></div></div>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Nested private attribute, applied to the class, that reports RenderMode.InteractiveServer.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
