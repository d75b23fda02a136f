/*
 * Once the first render has put the page in the DOM, this imports a text diff script and runs
 * three global setup functions in order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins;

public partial class TextDiff : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; }

    private IJSObjectReference _module0;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Later renders skip this block, so setup runs once per component instance.
        if (firstRender)
        {
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                $"/base/inspinia-blazor/js/pages/plugins-text-diff.js");
            await JsRuntime.InvokeVoidAsync("loadPluginsTextDiff");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
