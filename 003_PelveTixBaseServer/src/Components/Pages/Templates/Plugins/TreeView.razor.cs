/*
 * Sets up the tree view page after its first render by importing its script, then running three
 * global setup calls in sequence.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Plugins;

public partial class TreeView : ComponentBase
{
    [Inject] private IJSRuntime JsRuntime { get; set; }

    private IJSObjectReference _module0;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Awaiting the import before the calls below means the module has finished loading
            // before loadPluginsTreeview runs.
            _module0 = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                $"/base/inspinia-blazor/js/pages/plugins-treeview.js");
            await JsRuntime.InvokeVoidAsync("loadPluginsTreeview");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
