/*
 * After the tour page first renders, this imports its script, then awaits three global setup calls
 * one after another.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins;

public partial class Tour : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; }

    private IJSObjectReference _module0;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                $"/base/inspinia-blazor/js/pages/plugins-tour.js");
            // These are called by name on JsRuntime, not on _module0, so each function is looked
            // up on the browser window.
            await JsRuntime.InvokeVoidAsync("loadPluginsTour");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
