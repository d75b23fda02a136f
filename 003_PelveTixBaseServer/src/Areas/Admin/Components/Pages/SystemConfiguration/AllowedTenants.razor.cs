/*
 * Admin page that lists allowed tenants in a grid, loading them from the system configuration
 * service when the page starts and again after any dialog save. Adding and editing share one
 * dialog helper that reports whether the user saved. After an edit, the row render hook marks the
 * edited row for about 2.5 seconds, and a background continuation then clears the mark.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

[Authorize(Policy = "PelveTix_Base_Policy_SystemConfiguration")]
[StreamRendering(true)]
[Layout(typeof(MainAdminLayout))]
[Route("/admin/blazor/system-configuration/allowed-tenants")]
public partial class AllowedTenants : PelveTixAdminPageBase
{
    [Inject] protected SystemConfigurationWebAppService SystemConfigurationWebAppService { get; set; } = null!;

    [Inject] protected VPDialogService VPDialogService { get; set; } = null!;

    private readonly int[] _pageSizeOptions = [10, 20, 50, 100];
    private List<AllowedTenantListItem> _tenants = [];
    private bool _isLoading;
    private List<string> _errors = [];
    /// <summary>
    /// Tenant id whose grid row gets the highlight class; null means no row is highlighted.
    /// </summary>
    private string? _updatedTenantId;

    protected override async Task OnInitializedAsync()
    {
        await LoadTenants();
    }

    private async Task LoadTenants()
    {
        _isLoading = true;
        _errors = [];

        try
        {
            // Yielding first lets the page render its loading state before the synchronous fetch
            // runs.
            await Task.Yield();
            var response = SystemConfigurationWebAppService.GetAllowedTenantsList();
            // A null Data becomes an empty list, so the grid never receives null.
            _tenants = response.Data ?? [];
        }
        catch (Exception exception)
        {
            _tenants = [];
            // On failure the list is emptied and the exception message becomes the only error
            // shown.
            _errors = [exception.Message];
        }
        finally
        {
            _isLoading = false;
        }
    }

    private async Task OpenAddDialog()
    {
        // New tenants start out active with demo testing disabled.
        var model = new AddOrEditAllowedTenantViewModel
        {
            IsActive = true,
            DemoTestStatus = DemoTestStatusType.Disabled
        };

        if (await OpenDialog("New allowed tenant", model, false))
        {
            await LoadTenants();
        }
    }

    private async Task OpenEditDialog(AllowedTenantListItem tenant)
    {
        var model = SystemConfigurationWebAppService.GetAllowedTenantViewModel(tenant.TenantId);

        if (await OpenDialog("Edit allowed tenant", model, true))
        {
            _updatedTenantId = tenant.TenantId;
            await LoadTenants();
            // The discarded continuation runs off the renderer's context after 2500 ms, so the
            // re-render must go through InvokeAsync.
            _ = Task.Delay(2500).ContinueWith(_ =>
            {
                _updatedTenantId = null;
                InvokeAsync(StateHasChanged);
            });
        }
    }

    private async Task<bool> OpenDialog(string title, AddOrEditAllowedTenantViewModel model, bool isEdit)
    {
        var result = await VPDialogService.OpenAsync<AllowedTenantDialog>(title, new Dictionary<string, object>
        {
            ["Model"] = model,
            ["IsEdit"] = isEdit
        });

        // Only a result that is the boolean true counts as saved; a null or any other result
        // returns false.
        return result is bool saved && saved;
    }

    private void OnRowRender(RowRenderEventArgs<AllowedTenantListItem> args)
    {
        if (args.Data.TenantId == _updatedTenantId)
        {
            // Assigning the key replaces any class attribute already set for this row.
            args.Attributes["class"] = "vp-grid-row-updated";
        }
    }
}
