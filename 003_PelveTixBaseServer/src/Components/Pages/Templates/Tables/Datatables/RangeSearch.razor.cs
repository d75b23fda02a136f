/*
 * After the first render, this imports the range-search datatable script, then runs its setup and
 * the shared config and app loaders in sequence.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

public partial class RangeSearch
{
    private IJSObjectReference _module;
    
    [Inject] private IJSRuntime JsRuntime { get; set; }
    
     protected override async Task OnAfterRenderAsync(bool firstRender)
     {
            if (firstRender)
            {
                var module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-range-search.js");
                _module = module;
                // These calls go through JsRuntime, so each name resolves as a global browser
                // function rather than as a member of the imported module.
                await JsRuntime.InvokeVoidAsync("loadDataTableRangeSearch");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
}
