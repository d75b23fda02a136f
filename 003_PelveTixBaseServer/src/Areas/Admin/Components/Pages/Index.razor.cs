/*
 * Code-behind for the admin dashboard page: on initialization it reads the current user from
 * authentication state and the tenant id from the base context, asks the dashboard service to
 * build a view model, and keeps that model's translation JSON for the T lookup. Any failure is
 * logged and swapped for a technical-error model, and the loading flag is cleared either way.
 */
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages;

[Route("/admin/blazor/")]
[Route("/admin/blazor/index")]
[Layout(typeof(MainAdminLayout))]
public partial class Index : PelveTixAdminPageBase
{
    [Inject] protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;
    [Inject] protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;
    [Inject] private AdminDashboardWebAppService AdminDashboardWebAppService { get; set; } = default!;
    [Inject] protected ILogger<Index> Logger { get; set; } = default!;

    private AdminDashboardViewModel _dashboard = new();
    private string _translations = string.Empty;
    private bool _isLoading = true;
    /// <summary>
    /// Returns the key unchanged while the translation JSON is blank, so any lookup before loading
    /// succeeds yields the key itself.
    /// </summary>
    private string T(string key)
    {
        if (!string.IsNullOrWhiteSpace(_translations))
        {
            return PelveTix.Shared.Server.Helpers.TranslationHelper.GetTranslation(
                _translations,
                key,
                System.Globalization.CultureInfo.CurrentUICulture.Name);
        }

        return key;
    }

    protected override async Task OnInitializedAsync()
    {
        _isLoading = true;

        try
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            // A null state or user becomes an empty, unauthenticated principal, so the service
            // always receives a non-null user.
            var user = authState?.User ?? new ClaimsPrincipal(new ClaimsIdentity());
            // An uninitialized context or a blank tenant id both reduce to an empty string.
            var tenantId = CurrentTenantContext.IsInitialized
                           && !string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId)
                ? CurrentTenantContext.TenantId
                : string.Empty;

            _dashboard = await AdminDashboardWebAppService.BuildAsync(user, tenantId);
            _translations = _dashboard.TranslationAreaJson;
        }
        catch (Exception exception)
        {
            Logger.LogError(exception, "Failed to initialise the Admin dashboard.");
            _dashboard = AdminDashboardViewModel.TechnicalError();
        }
        finally
        {
            // Runs after success or failure alike, so the page never stays in the loading state.
            _isLoading = false;
        }
    }

}
