/*
 * Shows the merged application settings and lets a developer user switch secret values on and off.
 * On initialization the page reads the authentication state before loading the model, so the
 * developer flag is set before any toggle can run. Each toggle flips _showSecret and fetches a
 * fresh model with the new flag. Two static helpers format values for display: one replaces blank
 * text with a placeholder, and the other pretty-prints JSON.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;
using PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.SystemConfigurations;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

/// <summary>
/// Blazor route: /admin/blazor/system-configuration/merged-app-settings
/// System page showing the merged app settings configuration.
/// </summary>
[Microsoft.AspNetCore.Authorization.Authorize(Policy = "PelveTix_Base_Policy_SystemConfiguration")]
[Microsoft.AspNetCore.Components.StreamRendering(true)]
public partial class MergedAppSettings: PelveTixAdminPageBase
{
    private MergedAppSettingsViewModel _model;
    private readonly int[] _pageSizeOptions = [10, 20, 50, 100];
    private bool _isDeveloper;
    private bool _showSecret;

    [Microsoft.AspNetCore.Components.Inject]
    protected WebAppServices.SystemConfigurationWebAppService SystemConfigurationWebAppService { get; set; }

    [Microsoft.AspNetCore.Components.Inject]
    protected AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    protected override async Task OnInitializedAsync()
    {
        AuthenticationState authState = await this.AuthenticationStateProvider.GetAuthenticationStateAsync();
        this._isDeveloper = BlazorDeveloperVisibilityHelper.IsDeveloper(authState?.User);
        // _showSecret is still false at this point, so the first load always requests the model
        // with secrets hidden.
        this._model = this.SystemConfigurationWebAppService.GetMergedAppSettings(this._showSecret);
    }

    private Task ToggleSecretsAsync()
    {
        // Non-developers get a completed task with nothing changed, so the flag and the model stay
        // as they are even if the toggle is invoked.
        if (!this._isDeveloper)
        {
            return Task.CompletedTask;
        }

        this._showSecret = !this._showSecret;
        this._model = this.SystemConfigurationWebAppService.GetMergedAppSettings(this._showSecret);
        return Task.CompletedTask;
    }

    private static string DisplayValue(string value)
    {
        return string.IsNullOrEmpty(value) ? "(empty)" : value;
    }

    private static string FormatJson(string value)
    {
        // Whitespace-only input also maps to the placeholder, unlike DisplayValue, which only
        // checks for null or empty.
        if (string.IsNullOrWhiteSpace(value))
        {
            return "(empty)";
        }

        try
        {
            using System.Text.Json.JsonDocument jsonDocument = System.Text.Json.JsonDocument.Parse(value);
            return System.Text.Json.JsonSerializer.Serialize(jsonDocument.RootElement, new System.Text.Json.JsonSerializerOptions
            {
                WriteIndented = true,
            });
        }
        catch
        {
            // Any parse failure, such as a plain non-JSON string, returns the input unchanged
            // instead of throwing.
            return value;
        }
    }
}
