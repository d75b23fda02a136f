/*
 * Backs the blog add route: on first render only, it imports a Quill form script, then calls three
 * global JavaScript loaders in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Blog;

[Route("/blazor/apps/blog/add")]
public partial class Add : ComponentBase
{
    IJSObjectReference? _module0;
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Awaited before the loader calls, so they run only after this module has loaded; the
            // reference stays in _module0.
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/form-quilljs.js");
            await JsRuntime.InvokeVoidAsync("loadFormQuilljs");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    [Inject]
    IJSRuntime JsRuntime { get; set; } = default!;
}
