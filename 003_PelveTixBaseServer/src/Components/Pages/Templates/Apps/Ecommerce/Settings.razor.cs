/*
 * After the first render only, imports a form-wizard JavaScript module, then calls three global
 * JavaScript functions in turn, so the scripts run against markup already in the page.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Apps.Ecommerce
{
    public partial class Settings
    {
        private IJSObjectReference? _module0;

        [Inject]
        private IJSRuntime? JsRuntime { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Later renders skip this block, so the import and setup calls run once per component
            // instance.
            if (firstRender)
            {
                IJSObjectReference module = await JsRuntime!.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/pages/form-wizard.js");
                _module0 = module;
                await JsRuntime!.InvokeVoidAsync("loadFormWizard");
                await JsRuntime!.InvokeVoidAsync("loadConfig");
                await JsRuntime!.InvokeVoidAsync("loadApps");
            }
        }
    }
}
