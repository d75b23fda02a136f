/*
 * Pages built on this base import a dashboard script module after their first render, then run
 * three script setup functions in a fixed order.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;


namespace PelveTix.Base.Server.Components.Pages
{
    public abstract class PelveTixPageBase : ComponentBase
    {
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }

        private IJSObjectReference _module;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // This import is awaited first, so the script has loaded before the setup calls
                // below.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/dashboard.js");
                // Called by global name on the runtime, not through _module, and each call
                // finishes before the next starts.
                await JsRuntime.InvokeVoidAsync("loadDashboard");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
    }
}
