/*
 * Runs a dialog that adds or edits an allowed tenant through SystemConfigurationWebAppService.
 * Save sends Model to the add or edit call, chosen by IsEdit, and shows any returned messages or
 * exception text. It closes the dialog with true only when the call returns no errors. Cancel
 * closes it with false.
 */
using Microsoft.AspNetCore.Components;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

public partial class AllowedTenantDialog : ComponentBase
{
    [Inject] protected SystemConfigurationWebAppService SystemConfigurationWebAppService { get; set; } = null!;
    [Parameter] public VPDialogReference DialogReference { get; set; } = null!;
    [Parameter] public bool IsEdit { get; set; }
    /// <summary>
    /// Defaults to a new instance when the opener passes none.
    /// </summary>
    [Parameter] public AddOrEditAllowedTenantViewModel Model { get; set; } = new();

    // Names that share a value (Demo, DemoEnvironmentJob, Active) are listed once.
    private readonly DemoTestStatusType[] _demoTestStatuses = Enum.GetValues<DemoTestStatusType>().Distinct().ToArray();
    private List<string> _errors = [];
    private bool _isSaving;

    protected override void OnInitialized()
    {
    }

    private async Task Save()
    {
        // Clears messages from an earlier attempt before trying again.
        _errors = [];
        _isSaving = true;
        try
        {
            // Both calls return a list of messages, and an empty list counts as success.
            var errors = IsEdit
                ? SystemConfigurationWebAppService.EditAllowedTenant(Model)
                : SystemConfigurationWebAppService.AddAllowedTenant(Model);

            if (errors.Any())
            {
                _errors = errors;
            }
            else
            {
                DialogReference.Close(true);
            }
        }
        catch (Exception ex)
        {
            // An exception is shown as a single message in the same list as validation errors.
            _errors = [ex.Message];
        }
        finally
        {
            // Runs on success, on errors and on an exception, so the saving flag is always reset.
            _isSaving = false;
        }
    }

    private void Cancel()
    {
        DialogReference.Close(false);
    }
}
