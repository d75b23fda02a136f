/*
 * Dialog code-behind for adding or editing a tenant seed definition that points at one saved
 * tenant migration data entry. On init it loads the entries to choose from and turns the model's
 * id into a string selection. Save parses that selection, calls Edit or Add depending on IsEdit,
 * and closes the dialog with true only when the response is valid; otherwise the messages go into
 * _errors.
 */
using Microsoft.AspNetCore.Components;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Models.TenantSeed;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration;

public partial class TenantSeedDefinitionDialog
{
    [Inject]
    protected WebAppServices.TenantSeedDefinitionWebAppService TenantSeedDefinitionWebAppService { get; set; } = null!;

    [Parameter]
    public EditTenantSeedDefinitionModel Model { get; set; } = new();

    [Parameter]
    public PelveTix.Base.Server.Components.VP.Dialogs.VPDialogReference? DialogReference { get; set; }

    [Parameter]
    public bool IsEdit { get; set; }

    private List<TenantMigrationSaveDataGetModel> _migrationData = [];
    private List<string> _errors = [];
    private string? _migrationDataId;
    private bool _isSaving;

    protected override void OnInitialized()
    {
        _migrationData = TenantSeedDefinitionWebAppService.GetMigrationSaveData();
        // Guid.Empty becomes null, so a new definition starts with no entry chosen.
        _migrationDataId = Model.TenantMigrationSaveDataId == Guid.Empty ? null : Model.TenantMigrationSaveDataId.ToString();
    }

    private void Save()
    {
        _errors = new List<string>();
        _isSaving = true;

        try
        {
            // A null or non-GUID selection stops here, before the model changes or the service is
            // called.
            if (!Guid.TryParse(_migrationDataId, out var migrationId))
            {
                _errors = new List<string> { "Choose saved Tenant Migration data." };
                return;
            }

            Model.TenantMigrationSaveDataId = migrationId;
            var serverResponse = IsEdit
                ? TenantSeedDefinitionWebAppService.Edit(Model)
                : TenantSeedDefinitionWebAppService.Add(Model);

            if (!serverResponse.IsValid)
            {
                _errors = serverResponse.Errors.ToList();
                return;
            }

            // Closing with true reports a successful save to the dialog's caller.
            DialogReference?.Close(true);
        }
        catch (Exception ex)
        {
            _errors = new List<string> { ex.Message };
        }
        finally
        {
            // Runs on every exit, early returns included, so the saving flag is always cleared.
            _isSaving = false;
        }
    }

    /// <summary>
    /// Closing with false reports that nothing was saved.
    /// </summary>
    private void Cancel() => DialogReference?.Close(false);
}
