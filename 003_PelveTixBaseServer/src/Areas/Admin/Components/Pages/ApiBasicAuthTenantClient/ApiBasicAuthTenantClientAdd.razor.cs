/*
 * Backs the admin page that adds an API basic-auth client for the active tenant. On initialization
 * it takes the tenant id from the tenant context and asks the web app service for a fresh add
 * model; with no tenant it only sets _tenantIsMissing and leaves _model null. Submit validates the
 * form and then calls Save, which passes the model and tenant id to the service. Save copies any
 * returned errors into the model, or navigates to the list page when there are none.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.ApiBasicAuthTenantClient;

[StreamRendering(true)]
[Layout(typeof(Layout.MainAdminLayout))]
[Route("/admin/blazor/api-basic-auth-tenant-client/add")]
[Authorize(Policy = "PelveTix_Base_Policy_ApiBasicAuthTenantClient")]
public partial class ApiBasicAuthTenantClientAdd : PelveTixAdminPageBase
{
    private ApiBasicAuthTenantClientAddOrEditViewModel? _model;
    private string? _activeTenantId;
    private bool _isSaving;
    /// <summary>
    /// Set when no tenant was available at initialization; _model then stays null, and both Submit
    /// and Save dereference it.
    /// </summary>
    private bool _tenantIsMissing;

    [Inject]
    protected ApiBasicAuthTenantClientWebAppService ApiBasicAuthTenantClientWebAppService { get; set; } = default!;

    [Inject]
    protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

    [Inject]
    protected NavigationManager NavigationManager { get; set; } = default!;

    protected override async Task OnInitializedAsync()
    {
        if (!CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
        {
            _tenantIsMissing = true;
            return;
        }

        _activeTenantId = CurrentTenantContext.TenantId;
        _model = await ApiBasicAuthTenantClientWebAppService.BuildAddViewModelAsync(_activeTenantId);
    }

    private async Task Submit(EditContext editContext)
    {
        // Drops messages from an earlier attempt so that a failed validation shows only the
        // current field errors.
        _model!.Errors.Clear();

        if (!editContext.Validate())
        {
            return;
        }

        await Save();
    }

    private async Task Save()
    {
        _isSaving = true;
        _model!.Errors.Clear();

        try
        {
            // Checked again at save time; the id sent is the one captured at initialization, not
            // re-read from the context.
            if (!CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(_activeTenantId))
            {
                _model.Errors.Add("Active tenant is missing. Select a tenant before saving the API basic authentication client.");
                return;
            }

            var saveErrors = await ApiBasicAuthTenantClientWebAppService.AddAsync(_model, _activeTenantId);

            // A non-empty list means the service rejected the client, so each message is shown and
            // the page stays open.
            if (saveErrors.Any())
            {
                foreach (var error in saveErrors)
                {
                    _model.Errors.Add(error);
                }

                return;
            }

            NavigationManager.NavigateTo("/admin/blazor/api-basic-auth-tenant-client/list");
        }
        catch (Exception ex)
        {
            // Exceptions become model errors instead of escaping the handler; the finally block
            // clears _isSaving on every path, including the early returns.
            _model.Errors.Add(ex.Message);
        }
        finally
        {
            _isSaving = false;
        }
    }
}
