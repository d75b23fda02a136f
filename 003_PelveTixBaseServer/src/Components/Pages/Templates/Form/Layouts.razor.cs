/*
 * Code-behind for a Blazor component that, after its first render, awaits two JavaScript functions
 * one after the other through the injected JS runtime.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Form
{
    public partial class Layouts
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Later re-renders skip this block, so the scripts run once for each component
            // instance.
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
