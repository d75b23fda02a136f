/*
 * Code-behind for the side navigation, which subscribes to a shared MenuState change event when
 * initialized; on each change it asks JavaScript to scroll the sidenav to the top and re-renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Components.Layout.Partials;

public partial class Sidenav : ComponentBase
{
    [Inject]
    private AppSettings AppSettings { get; set; } = null!;
    [Inject]
    private Models.Blazor.MenuState MenuState { get; set; } = null!;
    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = null!;

    protected override void OnInitialized() {
        MenuState.OnChange += HandleMenuChange;
    }
    private void HandleMenuChange() {
        JsRuntime.InvokeVoidAsync("scrollSidenavToTop");
        // InvokeAsync runs StateHasChanged on the component's dispatcher, because the MenuState
        // event may be raised from outside it.
        InvokeAsync(StateHasChanged);
    }

    private async Task ToggleOnHoverSidebar() {
        await JsRuntime.InvokeVoidAsync("toggleOnHoverSidebar");
    }
}
