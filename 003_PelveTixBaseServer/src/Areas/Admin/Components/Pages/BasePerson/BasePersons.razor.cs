/*
 * Admin list page for the persons of the current tenant. On initialization it resolves the tenant,
 * asks BasePersonWebAppService for a list view model, applies that model's translations and fills
 * the grid's backing list. A delete checks the tenant, opens a confirmation dialog, checks the
 * tenant again, calls the service and then reloads the whole list. While a delete runs,
 * _actionPersonId marks that row so repeat clicks on it are ignored. Failures are logged and shown
 * as a generic error message.
 */
using System.Security.Claims;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Core.Types;
using Radzen;
using Radzen.Blazor;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.BasePerson;

[Authorize]
[Layout(typeof(MainAdminLayout))]
[Route("/admin/blazor/base-person")]
[Route("/admin/blazor/base-person/list")]
[StreamRendering(true)]
public partial class BasePersons : BasePersonPageBase
{
    private readonly int[] _pageSizeOptions = [10, 20, 50, 100];

    /// <summary>
    /// Assigned from the rendered grid, so it can still be null during the first load; LoadPersons
    /// checks for that before reloading.
    /// </summary>
    private RadzenDataGrid<BasePersonListModel> _personsGrid = null!;

    private List<BasePersonListModel> _persons = [];
    private List<string> _errors = [];

    private string? _successMessage;
    /// <summary>
    /// Id of the person whose delete is running, or null when none is; IsPersonBusy compares rows
    /// against it.
    /// </summary>
    private string? _actionPersonId;
    private bool _isLoading;
    /// <summary>
    /// Recomputed by every TryGetCurrentTenantId call.
    /// </summary>
    private bool _tenantIsMissing;

    [Inject]
    protected BasePersonWebAppService BasePersonWebAppService { get; set; } = null!;

    [Inject]
    protected ICurrentBaseContext CurrentTenantContext { get; set; } = null!;

    [Inject]
    protected IJSRuntime JSRuntime { get; set; } = null!;

    [Inject]
    protected VPDialogService VPDialogService { get; set; } = null!;

    [Inject]
    protected ILogger<BasePersons> Logger { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        await LoadPersons();
    }

    private async Task LoadPersons()
    {
        _isLoading = true;
        _errors = [];

        try
        {
            var hasTenant = TryGetCurrentTenantId(out var tenantId);
            var user = await GetCurrentUserAsync();
            // Without a tenant the service is still called, with an empty string, so the view
            // model's translations get applied; its rows are not used in that case.
            var viewModel = await BasePersonWebAppService.BuildListAsync(
                user,
                hasTenant ? tenantId! : string.Empty);

            SetTranslations(viewModel);

            if (!hasTenant)
            {
                // _persons stays empty here because TryGetCurrentTenantId has already cleared it.
                return;
            }

            _persons = viewModel.Persons.ToList();

            if (_personsGrid is not null)
            {
                // Skipped on the first load, when the grid has not been assigned yet.
                await _personsGrid.Reload();
            }
        }
        catch (Exception exception)
        {
            _persons = [];
            Logger.LogError(exception, "Failed to load persons.");
            _errors = ["The persons could not be loaded. Please try again."];
        }
        finally
        {
            _isLoading = false;
        }
    }

    private bool TryGetCurrentTenantId(out string? tenantId)
    {
        // An uninitialized context yields null; a null, empty or whitespace-only id all count as a
        // missing tenant.
        tenantId = CurrentTenantContext.IsInitialized ? CurrentTenantContext.TenantId : null;

        _tenantIsMissing = string.IsNullOrWhiteSpace(tenantId);

        if (!_tenantIsMissing)
        {
            return true;
        }

        ClearPersons();
        return false;
    }

    private void ClearPersons()
    {
        _persons = [];
    }

    private async Task GoBackAsync()
    {
        await JSRuntime.InvokeVoidAsync("history.back");
    }

    private async Task DeletePerson(BasePersonListModel person)
    {
        // Ignores a second click on a row already being deleted, rows that are not user-entered,
        // and calls made without a tenant.
        if (IsPersonBusy(person) || !CanDelete(person) || !TryGetCurrentTenantId(out var tenantId))
        {
            return;
        }

        _actionPersonId = person.PersonId;
        _errors = [];
        _successMessage = null;

        try
        {
            var confirmed = await ConfirmDelete(person);

            // The tenant is read again after the dialog closes, so the delete uses the tenant that
            // is current at that moment.
            if (!confirmed || !TryGetCurrentTenantId(out tenantId))
            {
                return;
            }

            var result = await BasePersonWebAppService.DeleteUserEnteredAsync(person.PersonId, tenantId!);

            if (!result.IsValid)
            {
                _errors = result.Errors.ToList();
                return;
            }

            // LoadPersons catches its own errors, so a failed reload shows its error next to the
            // success message instead of skipping it.
            await LoadPersons();
            _successMessage = TF("'{0}' has been deleted.", DisplayValue(person.DisplayName));
        }
        catch (Exception exception)
        {
            Logger.LogError(exception, "Failed to delete person {PersonId} for tenant {TenantId}.", person.PersonId, tenantId);
            _errors = ["The person could not be deleted. Please try again."];
        }
        finally
        {
            // Runs on every path, including a cancelled dialog and a failed delete, so the row
            // never stays marked busy.
            _actionPersonId = null;
        }
    }

    private async Task<bool> ConfirmDelete(BasePersonListModel person)
    {
        var result = await VPDialogService.OpenAsync<VPConfirmDialog>(
            T("Delete person"),
            new Dictionary<string, object?>
            {
                ["Message"] = TF("Delete '{0}'?", DisplayValue(person.DisplayName)),
                ["Detail"] = T("This removes the person from the active tenant."),
                ["ConfirmText"] = T("Delete"),
                ["ConfirmButtonClass"] = "btn-danger",
                ["ConfirmIcon"] = "trash"
            },
            new VPDialogOptions { SizeCssClass = "modal-sm", CloseOnBackdropClick = true });

        // Only an exact true confirms the delete; null or any other dialog result counts as no.
        return result is true;
    }

    private bool IsPersonBusy(BasePersonListModel person) => person.PersonId == _actionPersonId;

    /// <summary>
    /// For example, null or "  " is shown as "-".
    /// </summary>
    private static string DisplayValue(string? value) => string.IsNullOrWhiteSpace(value)
        ? "-"
        : value;

    private static string GetDetailsUrl(BasePersonListModel person) =>
        $"/admin/blazor/base-person/details/{Uri.EscapeDataString(person.PersonId)}";

    /// <summary>
    /// A row can be edited or deleted only when its source type counts as user-entered.
    /// </summary>
    private static bool CanEdit(BasePersonListModel person) => DataEntrySourceDefinition.IsUserEntered(person.SourceType);

    private static bool CanDelete(BasePersonListModel person) => DataEntrySourceDefinition.IsUserEntered(person.SourceType);

    private static string GetEditUrl(BasePersonListModel person) =>
        $"/admin/blazor/base-person/edit/{Uri.EscapeDataString(person.PersonId)}";
}
