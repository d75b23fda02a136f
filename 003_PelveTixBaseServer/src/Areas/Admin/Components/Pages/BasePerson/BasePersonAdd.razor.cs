/*
 * Blazor page for adding a person under the active tenant. On initialization it works out the
 * tenant and has the service build the view model from the current user and that tenant. On submit
 * the model is trimmed and validated, then saved through the service. Failures from a missing
 * tenant, a rejected response or an exception go into the model's error list, and a successful
 * save navigates to the person list.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.BasePerson
{
    /// <summary>
    /// Shows the add-person form.
    /// </summary>
    [Authorize]
    [Layout(typeof(MainAdminLayout))]
    [StreamRendering(true)]
    public partial class BasePersonAdd : BasePersonPageBase
    {
        /// <summary>
        /// Holds an empty string when the tenant is missing, so the blank check in Save rejects it.
        /// </summary>
        private string? _activeTenantId;
        private bool _isSaving;
        private BasePersonAddOrEditViewModel _model = new();
        private bool _tenantIsMissing;

        [Inject]
        protected BasePersonWebAppService BasePersonWebAppService { get; set; } = default!;

        [Inject]
        protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

        [Inject]
        protected NavigationManager NavigationManager { get; set; } = default!;

        [Inject]
        protected ILogger<BasePersonAdd> Logger { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            // A context that is initialized but has a whitespace TenantId such as "  " still
            // counts as missing.
            _tenantIsMissing = !CurrentTenantContext.IsInitialized ||
                               string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId);

            _activeTenantId = _tenantIsMissing ? string.Empty : CurrentTenantContext.TenantId;

            var currentUser = await GetCurrentUserAsync();

            _model = BasePersonWebAppService.BuildAddViewModel(currentUser, _activeTenantId);
            SetTranslations(_model);
        }

        private async Task Submit(EditContext editContext)
        {
            // Clearing first keeps errors from an earlier attempt from showing alongside the new
            // result.
            _model.Errors.Clear();
            // Trimming runs before Validate, so validation sees the trimmed values.
            _model.TrimValues();

            if (!editContext.Validate())
            {
                return;
            }

            await Save();
        }

        private async Task Save()
        {
            _isSaving = true;
            _model.Errors.Clear();

            try
            {
                // The tenant is checked again here, so the service is never called without a
                // tenant. The early return still passes through finally and resets _isSaving.
                if (!CurrentTenantContext.IsInitialized ||
                    string.IsNullOrWhiteSpace(_activeTenantId))
                {
                    _model.Errors.Add("Active tenant is missing. Select a tenant before creating the person.");
                    return;
                }

                var response = await BasePersonWebAppService
                    .AddAsync(_model, _activeTenantId);

                if (!response.IsValid)
                {
                    // Errors from the service are copied into the model so the form can display
                    // them.
                    foreach (var error in response.Errors)
                    {
                        _model.Errors.Add(error);
                    }

                    return;
                }

                // Navigation happens only after a valid response, without a full page reload and
                // without replacing the history entry.
                NavigationManager.NavigateTo("/admin/blazor/base-person/list", false, false);
            }
            catch (Exception ex)
            {
                // The exception is logged with the tenant id, while the user sees only a generic
                // message.
                Logger.LogError(ex, "Failed to create a person for tenant {TenantId}.", _activeTenantId);
                _model.Errors.Add("The person could not be created. Please try again.");
            }
            finally
            {
                // This runs on every path, including the early returns.
                _isSaving = false;
            }
        }
    }
}
