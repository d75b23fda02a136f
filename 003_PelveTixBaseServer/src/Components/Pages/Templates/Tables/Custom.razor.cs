/*
 * Routed page that, after its first render, imports a table script module and runs three global
 * script setup functions, in interactive server mode.
 */
#region Import references

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

#endregion

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables;

[Route("/blazor/templates/tables-custom")]
[Custom.InteractiveServerRenderMode]
public partial class Custom : ComponentBase
{
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Only the first render imports and sets up; later renders skip this.
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");

            // These run through the runtime, not the module, so each name resolves globally, in
            // this order.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }

}
