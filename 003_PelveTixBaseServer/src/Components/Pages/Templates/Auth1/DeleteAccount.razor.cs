/*
 * Renders a static account-deactivated notice by writing its element tree straight into a
 * RenderTreeBuilder, inside BaseLayout at the given route. The nested attribute puts the component
 * in interactive server mode, which lets OnAfterRenderAsync reach page scripts through JS interop
 * after the first render. FullYear is the only value that is not fixed in the markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components;


namespace PelveTix.Base.Server.Components.Pages.Templates.Auth1;

[Layout(typeof(BaseLayout))]
[Route("/blazor/templates/auth-delete-account")]
[DeleteAccount.InteractiveServerRenderMode]
public class DeleteAccount : ComponentBase
{

    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Read once from the server's local clock when the instance is constructed, so later
    /// re-renders of the same instance keep that year.
    /// </summary>
    public string FullYear = DateTime.Now.Year.ToString();


    // https://learn.microsoft.com/en-us/aspnet/core/blazor/call-javascript-from-dotnet?view=aspnetcore-9.0#lifecycle
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs the setup scripts only on the first render of this instance. Each call is awaited,
        // so loadApps starts only after loadConfig finishes. A JSException from either call ends
        // this method before the next call runs.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are constant literals that the diff uses to match frames across
        // renders, so keep them fixed and ascending when editing. The five CloseElement calls at
        // the end must stay balanced with the opens.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "auth-box overflow-hidden align-items-center d-flex");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row justify-content-center");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-xxl-4 col-md-6 col-sm-8");
        builder.AddMarkupContent(8, "<div class=\"auth-brand text-center mb-4\"><a href=\"/\" class=\"logo-dark\"><img src=\"/base/inspinia-blazor/images/logo-black.png\" alt=\"dark logo\" height=\"32\"></a>\r\n                    <a href=\"/\" class=\"logo-light\"><img src=\"/base/inspinia-blazor/images/logo.png\" alt=\"logo\" height=\"32\"></a></div>\r\n\r\n                ");
        builder.AddMarkupContent(9, "<div class=\"card p-4 rounded-4\"><div class=\"mb-4\"><div class=\"avatar-xxl mx-auto mt-2\"><div class=\"avatar-title bg-light-subtle border border-light border-dashed rounded-circle\"><img src=\"/base/inspinia-blazor/images/delete.png\" alt=\"dark logo\" height=\"64\"></div></div></div>\r\n\r\n                    <h4 class=\"fw-bold text-center mb-3\">Account Deactivated</h4>\r\n                    <p class=\"text-muted text-center mb-4\">Your account is currently inactive. Reactivate now to regain\r\n                        access to all features and opportunities.</p>\r\n\r\n                    <div class=\"d-grid\"><button type=\"submit\" class=\"btn btn-primary fw-semibold py-2\">Reactivate Now</button></div></div>\r\n\r\n                ");
        builder.OpenElement(10, "p");
        builder.AddAttribute(11, "class", "text-center text-muted mt-4 mb-0");
        builder.AddMarkupContent(12, "\r\n                    © 2014 - ");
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
    /// Private, so each page declares its own copy. It makes the class attribute report
    /// RenderMode.InteractiveServer.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
