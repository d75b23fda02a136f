/*
 * Lists tenant seed definitions and lets an admin add, edit or delete them through dialogs,
 * reloading the list from the web app service after each successful change. LoadDefinitions is the
 * single refresh path: it resets the error list, fills _definitions, and on an exception shows the
 * message instead of the list. Add and edit build an edit model and pass it to the shared dialog
 * opener, while delete asks for confirmation first and reports service validation errors without
 * reloading.
 */
namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

using Microsoft.AspNetCore.Components;

using Radzen.Blazor;

using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models.TenantSeed;

/// <summary>
/// Admin page for managing tenant seed definitions.
/// </summary>
public partial class TenantSeedDefinitions : PelveTixAdminPageBase
{
    List<TenantSeedDefinitionModel> _definitions = [];
    /// <summary>
    /// Replaced rather than appended to, so only the latest load or delete failures are shown.
    /// </summary>
    List<string> _errors = [];
    bool _isLoading;
    string? _successMessage;

    [Inject]
    protected TenantSeedDefinitionWebAppService TenantSeedDefinitionWebAppService { get; set; } = default!;

    [Inject]
    protected VPDialogService VPDialogService { get; set; } = default!;

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        await LoadDefinitions();
    }

    async Task LoadDefinitions()
    {
        _isLoading = true;
        _errors = [];

        try
        {
            // Yielding lets the component render with _isLoading set before the synchronous
            // service call runs.
            await Task.Yield();
            _definitions = TenantSeedDefinitionWebAppService.GetDefinitions();
        }
        catch (Exception ex)
        {
            // A failed load empties the list so stale rows are not shown beside the error.
            _definitions = [];
            _errors = [ex.Message];
        }
        finally
        {
            _isLoading = false;
        }
    }

    async Task OpenAddDialog()
    {
        // New definitions start active and injected at startup, and the dialog is opened with
        // isEdit false.
        var model = new EditTenantSeedDefinitionModel
        {
            IsActive = true,
            InjectAtStartup = true
        };

        var saved = await OpenDialog("New tenant seed definition", model, false);
        if (saved)
        {
            _successMessage = "The seed definition has been added.";
            await LoadDefinitions();
        }
    }

    async Task OpenEditDialog(TenantSeedDefinitionModel definition)
    {
        // The row is copied into a separate edit model, so dialog edits do not touch the displayed
        // row before it is saved and reloaded.
        var model = new EditTenantSeedDefinitionModel
        {
            Id = definition.Id,
            Name = definition.Name,
            Description = definition.Description,
            TenantMigrationSaveDataId = definition.TenantMigrationSaveDataId,
            IsActive = definition.IsActive,
            InjectAtStartup = definition.InjectAtStartup,
            SortOrder = definition.SortOrder
        };

        var saved = await OpenDialog("Edit tenant seed definition", model, true);
        if (saved)
        {
            _successMessage = "The seed definition has been updated.";
            await LoadDefinitions();
        }
    }

    async Task<bool> OpenDialog(string title, EditTenantSeedDefinitionModel model, bool isEdit)
    {
        var result = await VPDialogService.OpenAsync<TenantSeedDefinitionDialog>(title,
            new Dictionary<string, object>
            {
                ["Model"] = model,
                ["IsEdit"] = isEdit
            });

        // Only a boolean true counts as saved; a dismissed dialog or any other result returns
        // false.
        return result is true;
    }

    async Task DeleteDefinition(TenantSeedDefinitionModel definition)
    {
        var confirmed = await VPDialogService.OpenAsync<VPConfirmDialog>("Delete tenant seed definition",
            new Dictionary<string, object>
            {
                ["Message"] = $"Delete '{definition.Name}'?",
                ["Detail"] = "Tenants using it will lose the seed selection.",
                ["ConfirmText"] = "Delete",
                ["ConfirmButtonClass"] = "btn-danger",
                ["ConfirmIcon"] = "trash"
            });

        // A null or false result from the dialog means the user cancelled, so nothing is deleted.
        if (confirmed is not true)
        {
            return;
        }

        var result = TenantSeedDefinitionWebAppService.Delete(definition.Id);
        // On failure the list is left as it is and the service's messages replace _errors.
        if (!result.IsValid)
        {
            _errors = result.Errors.ToList();
            return;
        }

        _successMessage = "The seed definition has been deleted.";
        await LoadDefinitions();
    }
}
