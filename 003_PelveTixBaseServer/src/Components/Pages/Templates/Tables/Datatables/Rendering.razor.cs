/*
 * Once the page first renders, this imports the datatable rendering script, then awaits its table
 * setup followed by the shared config and app initialisers.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

public partial class Rendering
{
    private IJSObjectReference _module;
    
    [Inject] private IJSRuntime JsRuntime { get; set; }
    
     protected override async Task OnAfterRenderAsync(bool firstRender)
     {
            // Only the first render runs this, so re-renders never re-import the script or
            // re-initialise the table.
            if (firstRender)
            {
                var module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/datatables-rendering.js");
                _module = module;
                await JsRuntime.InvokeVoidAsync("loadDataTableRendering");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
}
