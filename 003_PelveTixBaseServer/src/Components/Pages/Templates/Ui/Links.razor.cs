/*
 * Runs two browser script functions through JS interop once the page's first render completes,
 * calling loadConfig before loadApps.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ui;

[Route("/blazor/templates/ui-links")]           
public partial class Links : ComponentBase
{
     [Inject] private IJSRuntime JsRuntime { get; set; }


    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Later re-renders skip these calls, so each script function runs once per component
        // instance.
        if (firstRender)
        {
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }
}
