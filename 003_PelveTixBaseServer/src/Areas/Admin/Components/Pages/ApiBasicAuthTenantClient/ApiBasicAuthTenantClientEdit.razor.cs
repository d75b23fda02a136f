/*
 * Blazor admin page that edits one API basic authentication tenant client, chosen by the route Id.
 * On init it checks the current tenant context; without a tenant it only sets the missing flag,
 * otherwise it remembers the tenant id and loads the edit model. Submit clears old errors, runs
 * form validation and then calls Save. Save sends the model to EditAsync and either shows the
 * returned errors or goes back to the list page.
 */
using Microsoft.AspNetCore.Components;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Code;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using Microsoft.AspNetCore.Components.Forms;


namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.ApiBasicAuthTenantClient;

[Layout(typeof(MainAdminLayout))]
[Microsoft.AspNetCore.Components.StreamRendering]
[Microsoft.AspNetCore.Authorization.Authorize(Policy = "PelveTix_Base_Policy_ApiBasicAuthTenantClient")]
public partial class ApiBasicAuthTenantClientEdit
	: PelveTixAdminPageBase
{
	/// <summary>
	/// Stays null when no tenant was found at load, so Submit and Save then return without doing
	/// anything.
	/// </summary>
	private ApiBasicAuthTenantClientAddOrEditViewModel? _model;
	private string? _activeTenantId;
	private bool _isSaving;
	private bool _tenantIsMissing;
	/// <summary>
	/// Starts true and is cleared on both exit paths of OnInitializedAsync.
	/// </summary>
	private bool _isLoading = true;

	[Parameter]
	public int Id { get; set; }

	[Inject]
	protected ApiBasicAuthTenantClientWebAppService ApiBasicAuthTenantClientWebAppService { get; set; } = default!;

	[Inject]
	protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

	[Inject]
	protected NavigationManager NavigationManager { get; set; } = default!;

	protected override async Task OnInitializedAsync()
	{
		if (!CurrentTenantContext.IsInitialized ||
			string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
		{
			_tenantIsMissing = true;
			_isLoading = false;
			return;
		}

		_activeTenantId = CurrentTenantContext.TenantId;

		_model = await ApiBasicAuthTenantClientWebAppService.GetEditViewModelAsync(
			Id,
			_activeTenantId,
			default);

		_isLoading = false;
	}

	private async Task Submit(EditContext editContext)
	{
		if (_model == null)
			return;

		// Cleared before validation so that server errors from an earlier save are not left
		// showing when validation fails.
		_model.Errors.Clear();

		if (!editContext.Validate())
			return;

		await Save();
	}

	private async Task
		Save()
	{
		if (_model == null)
			return;

		_isSaving = true;
		_model.Errors.Clear();

		try
		{
			// The record is saved under the tenant captured at load, so a tenant switch after the
			// page loaded cannot move it to another tenant.
			if (!CurrentTenantContext.IsInitialized ||
				string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
			{
				_model.Errors.Add("Tenant is missing. Select a tenant before saving the API basic authentication client.");
				return;
			}

			// Safe to dereference here because _model is only assigned after _activeTenantId was
			// set to a non-blank tenant id.
			var tenantId = _activeTenantId!;

			var errors = await ApiBasicAuthTenantClientWebAppService.EditAsync(
				_model,
				tenantId,
				default);

			// A non-empty error list keeps the user on the page and appends each message to the
			// model.
			if (errors.Any())
			{
				foreach (var error in errors)
					_model.Errors.Add(error);

				return;
			}

			NavigationManager.NavigateTo("/admin/blazor/api-basic-auth-tenant-client/list");
		}
		catch (Exception ex)
		{
			// The exception message is shown as a model error instead of being rethrown; the
			// finally block resets _isSaving on every exit, including the early returns.
			_model.Errors.Add(ex.Message);
		}
		finally
		{
			_isSaving = false;
		}
	}
}
