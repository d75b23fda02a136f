/*
 * Loads the bundle information model once, when the component initializes, from the injected
 * system configuration service. It also supplies a display helper for string values. The page
 * requires the system configuration policy and uses streaming rendering.
 */
using Microsoft.AspNetCore.Components.Rendering;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.SystemConfigurations;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

/// <summary>
/// Blazor route: /admin/blazor/system-configuration/bundle-info
/// System page showing details about the runtime bundle configuration.
/// </summary>
[Microsoft.AspNetCore.Authorization.Authorize(Policy = "PelveTix_Base_Policy_SystemConfiguration")]
[Microsoft.AspNetCore.Components.StreamRendering(true)]
public partial class BundleInfo: PelveTixAdminPageBase
{
    private BundleInfoViewModel _model;

    [Microsoft.AspNetCore.Components.Inject]
    protected WebAppServices.SystemConfigurationWebAppService SystemConfigurationWebAppService { get; set; }

    protected override void OnInitialized()
    {
        _model = this.SystemConfigurationWebAppService.GetBundleInfo();
    }

    private static string DisplayValue(string value)
    {
        // Null and "" both map to "(empty)", so a blank value still shows visibly instead of
        // rendering as nothing.
        return string.IsNullOrEmpty(value) ? "(empty)" : value;
    }
}
