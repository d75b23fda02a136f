using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce;

public partial class Sales : ComponentBase
{
    /// <summary>
    /// Gets or sets the IJSObjectReference instance used for JavaScript interop in Blazor components.
    /// </summary>
    private IJSObjectReference _module = default!;

    /// <summary>
    /// The JsRuntime instance.
    /// This allows the Blazor Component to use JavaScript interop capabilities.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Invoked asynchronously after the component has finished rendering.
    /// This method is used to perform JavaScript interop operations, such as importing and invoking JS modules,
    /// only after the component has been rendered for the first time.
    /// </summary>
    /// <param name="firstRender">True if this is the first time the component has rendered; otherwise, false.</param>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only once, since the table and chart scripts work on the markup already in the DOM
        // and would run their setup again on every later render.
        if (firstRender)
        {
            // Each import finishes before its loader runs. The loader is called through JsRuntime
            // by name, not through _module, so it must already be defined globally.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/custom-table.js");
            await JsRuntime.InvokeVoidAsync("loadCustomTable");

            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/ecommerce-sales.js");
            await JsRuntime.InvokeVoidAsync("loadEcommerceSales");

            // Called after both page scripts have been loaded.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
