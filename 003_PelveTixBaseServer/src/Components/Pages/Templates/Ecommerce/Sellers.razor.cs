/*
 * After the component first renders, imports two page scripts and then calls global JavaScript
 * setup functions in a fixed order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce;

public partial class Sellers
{
    private IJSObjectReference? _module;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render, so later re-renders don't repeat the imports and setup
        // calls.
        if (firstRender)
        {
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/ecommerce-product-views.js");
            // Called through the runtime's global scope, not through the imported module
            // reference.
            await JsRuntime.InvokeVoidAsync("loadProductViews");

            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            await JsRuntime.InvokeVoidAsync("loadCustomTable");

            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
