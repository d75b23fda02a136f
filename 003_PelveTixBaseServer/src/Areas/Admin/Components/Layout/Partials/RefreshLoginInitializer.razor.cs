/*
 * Starts the browser-side login refresh loop once per component instance. It does so after any
 * render in which refresh is enabled and a tenant is set, and it passes a storage key and an
 * interval in milliseconds to RefreshLoginManager.Init.
 */
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class RefreshLoginInitializer : ComponentBase
{
    private bool _initialized;

    [Inject]
    private IJSRuntime JSRuntime { get; set; } = default!;

    [Inject]
    private ICurrentBaseContext CurrentBaseContext { get; set; } = default!;

    [Inject]
    private AppSettings AppSettings { get; set; } = default!;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // These conditions are checked on every render, so a later render can still start the loop
        // once the tenant context is ready.
        if (_initialized
            || !AppSettings.ClaimsSettings.RefreshThreadEnabled
            || !CurrentBaseContext.IsInitialized
            || string.IsNullOrWhiteSpace(CurrentBaseContext.TenantId))
        {
            return;
        }

        var timeKey = $"{AppSettings.CookiesSettings?.Prefix ?? string.Empty}RefreshTime";
        // Converts minutes to milliseconds; for example, 5 gives 300000.
        var interval = AppSettings.ClaimsSettings.RefreshTimeInMinutes * 60 * 1000;

        await JSRuntime.InvokeVoidAsync(
            "RefreshLoginManager.Init",
            timeKey,
            interval);

        // The flag is set only after the JS call completes, so a call that throws is tried again
        // on the next render.
        _initialized = true;
    }
}
