/*
 * Backs the blog article route: after the first render only, it awaits the global loadConfig and
 * then loadApps JavaScript functions in turn.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Blog;

[Route("/blazor/apps/blog/article")]
public partial class Article : ComponentBase
{
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }


    [Inject]
    IJSRuntime JsRuntime { get; set; } = default!;
}
