/*
 * After the first render, imports a page-specific JavaScript module, then calls three global setup
 * functions in order.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables.Datatables;

[Route("/blazor/templates/tables-datatables-select")]
public partial class Select
{
    [Inject]
    private IJSRuntime? JsRuntime { get; set; }
    private IJSObjectReference? _module;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Running only on the first render keeps the import and setup calls from repeating each
        // time the component re-renders.
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/templates/datatables-select.js");
            // Each call is awaited, so setup runs strictly in order after the import completes.
            await JsRuntime.InvokeVoidAsync("loadDataTableSelect");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
