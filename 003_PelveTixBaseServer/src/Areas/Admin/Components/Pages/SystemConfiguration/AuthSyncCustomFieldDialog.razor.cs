/*
 * Adds or edits an auth-sync custom field from a dialog, calling the injected service's edit
 * method when IsEdit is true and its add method otherwise. Errors the service returns, or an
 * exception's message, stay shown in the open dialog; the dialog closes with true after a save
 * with no errors and with false on cancel.
 */
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using Microsoft.AspNetCore.Components;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

public partial class AuthSyncCustomFieldDialog : ComponentBase
{
    [Inject]
    protected SystemConfigurationWebAppService SystemConfigurationWebAppService { get; set; } = default!;

    [Parameter]
    public VPDialogReference DialogReference { get; set; } = default!;

    [Parameter]
    public bool IsEdit { get; set; }

    [Parameter]
    public AddAuthSyncCustomFieldViewModel Model { get; set; } = new();

    private bool _isSaving;
    private List<string> _errors = new();

    private async Task Save()
    {
        // Clears errors left from an earlier attempt before this save starts.
        _errors = new List<string>();
        _isSaving = true;

        try
        {
            var errors = IsEdit
                ? await SystemConfigurationWebAppService.EditAuthSyncCustomFieldAsync(Model)
                : await SystemConfigurationWebAppService.AddAuthSyncCustomFieldAsync(Model);

            // A non-empty list means the save was rejected, so the dialog stays open and shows
            // those messages.
            if (errors.Any())
            {
                _errors = errors;
                return;
            }

            DialogReference.Close(true);
        }
        catch (Exception ex)
        {
            _errors = new List<string> { ex.Message };
        }
        finally
        {
            // Runs after success, returned errors or an exception, so the saving flag is reset in
            // every case.
            _isSaving = false;
        }
    }

    private void Cancel()
    {
        DialogReference.Close(false);
    }
}
