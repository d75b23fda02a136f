/*
 * Runs an admin page, built by hand in render-tree code, for moving data in and out of the active
 * tenant. The page can export chosen entities to JSON, copy, download or store that JSON, import
 * JSON pasted or picked from stored exports, and wipe the tenant's data. Each operation first
 * resolves the active tenant (and, for saving, the user), then calls TenantMigrationWebAppService.
 * It then records errors, a success message and log items in fields that the next render shows.
 * The rendered child panels only hold inputs; they report edits and clicks back through callbacks
 * that update this component's state, and a lazily imported JavaScript module handles clipboard
 * and file download.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.JSInterop;
using Radzen.Blazor;
using System.Security.Claims;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TenantMigration;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration
{
    /// <summary>
    /// Access needs the named authorization policy, and the page answers on two admin routes.
    /// Stream rendering lets the loading state be sent before OnInitializedAsync finishes, which is
    /// why _isLoading starts as true.
    /// </summary>
    [Authorize(Policy = "PelveTix_Base_Policy_TenantMigrationAdmin")]
    [StreamRendering(true)]
    [Layout(typeof(MainAdminLayout))]
    [Route("/admin/blazor/tenant-migration")]
    [Route("/admin/blazor/tenant-migration/index")]
    public class TenantMigrationIndex : PelveTixAdminPageBase, IAsyncDisposable
    {
        /// <summary>
        /// Path of the JavaScript module that supplies writeClipboardText, readClipboardText and
        /// downloadTextFile. It is imported after the first render or on first use.
        /// </summary>
        private const string TenantMigrationModulePath = "/base/js/helpers/TenantMigrationBlazor.module.js";
        /// <summary>
        /// Bare attribute added to every element this class builds, so hand-built markup and nested
        /// fragments all carry the same attribute.
        /// </summary>
        private const string ScopeAttribute = "b-7mdr46yh6c";

        /// <summary>
        /// Null while nothing is loaded, or when the tenant could not be resolved or loading threw.
        /// RenderContent then shows a warning instead of the tabs.
        /// </summary>
        private TenantMigrationModel? _model;
        /// <summary>
        /// Set once, by OnAfterRenderAsync or GetTenantMigrationModuleAsync, whichever runs first,
        /// and released in DisposeAsync.
        /// </summary>
        private IJSObjectReference? _tenantMigrationModule;
        /// <summary>
        /// Entity names included in an export or a save. The export panel receives this same set
        /// instance, so selection changes made through SetEntitySelection show up there directly.
        /// </summary>
        private readonly HashSet<string> _selectedEntityNames = [];
        /// <summary>
        /// Cleared at the start of most operations and shown together in one alert that cannot be
        /// closed. Messages pile up until the next operation clears them.
        /// </summary>
        private readonly List<string> _errors = [];
        /// <summary>
        /// Newest entries sit at index 0. Every Add method inserts at the front, so the log reads
        /// newest first.
        /// </summary>
        private readonly List<SharedLogItem> _logItems = [];
        private string? _activeTenantId;
        private string? _activeUserId;
        private string? _exportJson;
        private string? _importJson;
        private string? _fileName;
        private string? _saveName;
        private string? _selectedSavedDataId;
        private string? _successMessage;
        /// <summary>
        /// Index of the open tab. 3 is the Log tab, which import, delete and exterminate switch to
        /// so the user sees the outcome.
        /// </summary>
        private int _selectedTabIndex;
        private bool _isLoading = true;
        private bool _isExporting;
        private bool _isSavingExport;
        private bool _isImporting;
        private bool _isDeletingSavedData;
        private bool _isExterminating;
        private bool _isPastingImport;

        [Inject]
        protected TenantMigrationWebAppService TenantMigrationWebAppService { get; set; } = null!;

        [Inject]
        protected IHttpContextAccessor HttpContextAccessor { get; set; } = null!;

        [Inject]
        protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = null!;

        [Inject]
        protected IUserTenantSelectionService UserTenantSelectionService { get; set; } = null!;

        [Inject]
        protected IAllowedTenantService AllowedTenantService { get; set; } = null!;

        [Inject]
        protected VPDialogService VPDialogService { get; set; } = null!;

        [Inject]
        protected IJSRuntime JsRuntime { get; set; } = null!;

        /// <summary>
        /// Gives "Log (4)" when four items are logged, and just "Log" when the log is empty.
        /// </summary>
        private string LogTabText => _logItems.Any()
            ? $"Log ({_logItems.Count})"
            : "Log";

        /// <summary>
        /// Looks up the full stored record for the selected id. It is null when nothing is
        /// selected, when the model is not loaded, or when the id is no longer in the list.
        /// </summary>
        private TenantMigrationSaveDataGetModel? SelectedSavedData =>
            _model?.SavedDatas?.FirstOrDefault(x => x.Id == _selectedSavedDataId);

        /// <summary>
        /// Default names are set before the model loads. LoadModel never overwrites them, so they
        /// keep any later edits by the user.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            SetDefaults();
            await LoadModel();
        }

        /// <summary>
        /// The module import has to wait for the first render, because JavaScript interop is not
        /// available while the page is prerendered.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                _tenantMigrationModule = await JsRuntime.InvokeAsync<IJSObjectReference>(
                    "import",
                    TenantMigrationModulePath);
            }
        }

        /// <summary>
        /// Reloads the page model for the current tenant. It keeps the user's entity selection
        /// where possible and keeps the import text in step with the selected stored export.
        /// Because it clears _errors and _successMessage, callers must set their success message
        /// after awaiting it.
        /// </summary>
        private async Task LoadModel()
        {
            _isLoading = true;
            _errors.Clear();
            _successMessage = null;

            try
            {
                // If no tenant can be resolved, the page shows the warning state. The error added
                // by TryRefreshActiveContextAsync stays visible in the alert.
                var refreshedContext = await TryRefreshActiveContextAsync();

                if (!refreshedContext)
                {
                    _model = null;
                    return;
                }

                // Copies the old selection before the set is cleared, so it can be matched against
                // the entities that are available now.
                var previousSelectedEntityNames = _selectedEntityNames.ToHashSet();
                _model = TenantMigrationWebAppService.BuildIndexModel(_activeTenantId);

                _selectedEntityNames.Clear();

                // On the first load the copy is empty, so every available entity gets selected.
                // Later loads keep only names that still exist. For example, with {A, C} selected
                // and A, B now available, only A stays selected. If the user had cleared every
                // entity, all of them become selected again.
                foreach (var entity in _model.Info.AvailableEntities)
                {
                    if (!previousSelectedEntityNames.Any() || previousSelectedEntityNames.Contains(entity.Name))
                    {
                        _selectedEntityNames.Add(entity.Name);
                    }
                }

                // A selected stored export that has disappeared is dropped from the selection, and
                // _importJson is left as it was. One that still exists has its JSON formatted
                // again into the import box.
                if (!string.IsNullOrWhiteSpace(_selectedSavedDataId))
                {
                    var selectedSavedData = _model.SavedDatas.FirstOrDefault(x => x.Id == _selectedSavedDataId);

                    if (selectedSavedData is null)
                    {
                        _selectedSavedDataId = null;
                    }
                    else
                    {
                        _importJson = TenantMigrationWebAppService.FormatJson(selectedSavedData.JsonData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves the page without a model, so the warning state is shown
                // instead of tabs that might hold stale data.
                _model = null;
                _errors.Add(ex.Message);
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Fills both names with the local date as two-digit year, month and day. The file name
        /// ends in ".json", and the save name uses the same "Export" plus date format as the
        /// fallback in GetSaveName.
        /// </summary>
        private void SetDefaults()
        {
            var datePart = $"{DateTime.Now:yy-MM-dd}";
            _fileName = $"tenant-export-{datePart}.json";
            _saveName = $"Export {datePart}";
        }

        /// <summary>
        /// Callback from the export panel's entity checkboxes. Adding to or removing from a HashSet
        /// does nothing when the name is already in that state, so repeated events cause no harm.
        /// </summary>
        private void SetEntitySelection(TenantMigrationEntitySelection selection)
        {
            if (selection.IsSelected)
            {
                _selectedEntityNames.Add(selection.EntityName);
            }
            else
            {
                _selectedEntityNames.Remove(selection.EntityName);
            }
        }

        private void SetFileName(string fileName)
        {
            _fileName = fileName;
        }

        private void SetSaveName(string saveName)
        {
            _saveName = saveName;
        }

        private void SetImportJson(string importJson)
        {
            _importJson = importJson;
        }

        /// <summary>
        /// Callback from the import panel's saved-data picker. An empty id clears the import text.
        /// Any other id loads that export's JSON, formatted, into the import box. It also narrows
        /// the export selection to the entities stored in that export's filter.
        /// </summary>
        private void SetSelectedSavedData(string savedDataId)
        {
            _selectedSavedDataId = savedDataId;

            if (string.IsNullOrWhiteSpace(savedDataId))
            {
                _importJson = null;
                return;
            }

            var savedData = _model?.SavedDatas?.FirstOrDefault(x => x.Id == savedDataId);
            _importJson = TenantMigrationWebAppService.FormatJson(savedData?.JsonData);
            // Leaves the entity selection as it is when the stored filter is empty or the model is
            // not loaded (see ApplyEntityFilter).
            ApplyEntityFilter(savedData?.FilterJson);
        }

        /// <summary>
        /// Builds JSON for the selected entities of the active tenant and keeps it in _exportJson
        /// for Copy, Download and Save. A failed response is shown both as alerts and as error log
        /// items.
        /// </summary>
        private async Task ExportData()
        {
            _isExporting = true;
            _errors.Clear();
            _successMessage = null;

            try
            {
                var refreshedContext = await TryRefreshActiveContextAsync();

                if (!refreshedContext)
                {
                    return;
                }

                // The null-forgiving operator holds because a true result from
                // TryRefreshActiveContextAsync means _activeTenantId is not blank.
                var response = TenantMigrationWebAppService.ExportTenantData(_activeTenantId!, _selectedEntityNames);

                if (!response.IsValid)
                {
                    AddErrors(response.Errors);
                    AddLogErrorItems(response.Errors);
                    return;
                }

                _exportJson = response.Data;
                _successMessage = "Tenant data exported.";
                // Records how many entity names were selected, not how many records were exported.
                AddLogMessage($"Exported {_selectedEntityNames.Count} entity selections.");
            }
            catch (Exception ex)
            {
                _errors.Add(ex.Message);
                AddLogMessage(ex.Message, true);
            }
            finally
            {
                _isExporting = false;
            }
        }

        /// <summary>
        /// Copies the export JSON through the JavaScript module. Unlike most operations, it does
        /// not clear earlier errors first, so a new message is added after any that are already
        /// shown.
        /// </summary>
        private async Task CopyExportText()
        {
            if (string.IsNullOrWhiteSpace(_exportJson))
            {
                _errors.Add("Export text is empty.");
                return;
            }

            try
            {
                var tenantMigrationModule = await GetTenantMigrationModuleAsync();
                await tenantMigrationModule.InvokeVoidAsync("writeClipboardText", _exportJson);
                _successMessage = "Export text copied.";
            }
            catch (Exception ex)
            {
                _errors.Add($"Failed to copy export text. {ex.Message}");
            }
        }

        /// <summary>
        /// Sends the export JSON to the browser as a file of type application/json. The file name
        /// goes through NormalizeFileName, and interop failures here are not caught.
        /// </summary>
        private async Task DownloadExport()
        {
            if (string.IsNullOrWhiteSpace(_exportJson))
            {
                _errors.Add("Export text is empty.");
                return;
            }

            var fileName = NormalizeFileName(_fileName);
            var tenantMigrationModule = await GetTenantMigrationModuleAsync();
            await tenantMigrationModule.InvokeVoidAsync("downloadTextFile", fileName, _exportJson, "application/json");
        }

        /// <summary>
        /// Stores the current export JSON in the database under the active tenant and user. The
        /// stored record also keeps the selected entity names, which SetSelectedSavedData later
        /// uses as a filter.
        /// </summary>
        private async Task SaveExport()
        {
            _isSavingExport = true;
            _errors.Clear();
            _successMessage = null;

            try
            {
                // Saving needs a user id as well as a tenant. All other operations only need the
                // tenant.
                var refreshedContext = await TryRefreshActiveContextAsync(requireUserId: true);

                if (!refreshedContext)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(_exportJson))
                {
                    _errors.Add("Export text is empty.");
                    return;
                }

                var response = TenantMigrationWebAppService.SaveData(
                    _activeTenantId!,
                    _activeUserId!,
                    _exportJson,
                    _selectedEntityNames!,
                    GetSaveName());

                if (!response.IsValid)
                {
                    AddErrors(response.Errors);
                    AddLogErrorItems(response.Errors);
                    return;
                }

                // After a successful save, the stored-export list is reloaded and the new record
                // is selected by id. This also puts its JSON into the import box and reapplies its
                // entity filter.
                _model!.SavedDatas = TenantMigrationWebAppService.GetSavedData();
                SetSelectedSavedData(response.EntityId!);
                _successMessage = "Export saved to database.";
                // GetSaveName runs again here. It returns the same trimmed name unless _saveName
                // changed while the save was running.
                AddLogMessage($"Saved export '{GetSaveName()}' to database.");
            }
            catch (Exception ex)
            {
                _errors.Add(ex.Message);
                AddLogMessage(ex.Message, true);
            }
            finally
            {
                _isSavingExport = false;
            }
        }

        /// <summary>
        /// Reads clipboard text through the JavaScript module and puts it, formatted, into the
        /// import box. It then clears the stored-export selection so the box no longer stands for a
        /// stored record.
        /// </summary>
        private async Task PasteImportText()
        {
            _isPastingImport = true;
            _errors.Clear();
            _successMessage = null;

            try
            {
                var tenantMigrationModule = await GetTenantMigrationModuleAsync();
                var clipboardText = await tenantMigrationModule.InvokeAsync<string>("readClipboardText");

                _importJson = TenantMigrationWebAppService.FormatJson(clipboardText);
                _selectedSavedDataId = null;
                _successMessage = "Import text pasted from clipboard.";
            }
            catch (Exception ex)
            {
                _errors.Add($"Failed to read clipboard text. {ex.Message}");
                AddLogMessage(ex.Message, true);
            }
            finally
            {
                _isPastingImport = false;
            }
        }

        /// <summary>
        /// Returns a finished task so it fits the Func&lt;Task&gt; shape that OnClick expects.
        /// </summary>
        private Task ClearImport()
        {
            _selectedSavedDataId = null;
            _importJson = null;
            _successMessage = null;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the import JSON to the service for the active tenant. Each path, whether success,
        /// refusal or exception, ends on the Log tab.
        /// </summary>
        private async Task ImportData()
        {
            _isImporting = true;
            _errors.Clear();
            _successMessage = null;

            try
            {
                var refreshedContext = await TryRefreshActiveContextAsync();

                if (!refreshedContext)
                {
                    _selectedTabIndex = 3;
                    return;
                }

                var response = TenantMigrationWebAppService.ImportTenantData(_activeTenantId!, _importJson);
                // Log items from the service are added before the validity check, so the steps it
                // reports appear even when the import fails.
                AddLogItems(response.Data?.LogItems);

                if (!response.IsValid)
                {
                    AddErrors(response.Errors);

                    // Errors are copied into the log only when the service sent no log items of
                    // its own, so the same failure is not logged twice.
                    if (response.Data?.LogItems is null || !response.Data.LogItems.Any())
                    {
                        AddLogErrorItems(response.Errors);
                    }

                    _selectedTabIndex = 3;
                    return;
                }

                // The model is reloaded after a successful import, because the saved-export data
                // can change. The success message is set afterwards because LoadModel clears it.
                await LoadModel();
                _successMessage = "Tenant data imported.";
                _selectedTabIndex = 3;
            }
            catch (Exception ex)
            {
                _errors.Add(ex.Message);
                AddLogMessage(ex.Message, true);
                _selectedTabIndex = 3;
            }
            finally
            {
                _isImporting = false;
            }
        }

        /// <summary>
        /// Deletes the selected stored export after the user confirms in a dialog. The check for no
        /// selection adds its error without clearing older ones, and a declined dialog changes
        /// nothing.
        /// </summary>
        private async Task DeleteSavedData()
        {
            if (string.IsNullOrWhiteSpace(_selectedSavedDataId))
            {
                _errors.Add("Please select a data item to delete.");
                return;
            }

            // The record is looked up before deletion so its name can still be used in the dialog
            // and the log after the list is reloaded. The dialog falls back to the raw id when the
            // record is not found.
            var selectedSavedData = _model?.SavedDatas?.FirstOrDefault(x => x.Id == _selectedSavedDataId);
            var confirmed = await ConfirmAction("Delete saved import data", $"Please confirm that you want to delete item: {selectedSavedData?.Name ?? _selectedSavedDataId}");

            if (!confirmed)
            {
                return;
            }

            _isDeletingSavedData = true;
            _errors.Clear();
            _successMessage = null;

            try
            {
                var response = TenantMigrationWebAppService.DeleteData(_selectedSavedDataId!);

                if (!response.IsValid)
                {
                    AddErrors(response.Errors);
                    AddLogErrorItems(response.Errors);
                    _selectedTabIndex = 3;
                    return;
                }

                // After deletion, the list is reloaded and both the selection and the import text
                // are cleared, so no leftover JSON points at the removed record.
                _model!.SavedDatas = TenantMigrationWebAppService.GetSavedData();
                _selectedSavedDataId = null;
                _importJson = null;
                _successMessage = "Saved import data deleted.";
                AddLogMessage($"Deleted saved tenant migration data '{selectedSavedData?.Name}'.");
            }
            catch (Exception ex)
            {
                _errors.Add(ex.Message);
                AddLogMessage(ex.Message, true);
                _selectedTabIndex = 3;
            }
            finally
            {
                _isDeletingSavedData = false;
            }
        }

        /// <summary>
        /// Wipes all data of the active tenant after a confirmation dialog. The tenant is resolved
        /// only after the user confirms, so the wipe uses the tenant that is current at that
        /// moment.
        /// </summary>
        private async Task ExterminateData()
        {
            var confirmed = await ConfirmAction(
                "Exterminate tenant data",
                "Are you sure you want to exterminate all tenant data? This action is irreversible.");

            if (!confirmed)
            {
                return;
            }

            _isExterminating = true;
            _errors.Clear();
            _successMessage = null;

            try
            {
                var refreshedContext = await TryRefreshActiveContextAsync();

                if (!refreshedContext)
                {
                    _selectedTabIndex = 3;
                    return;
                }

                var response = TenantMigrationWebAppService.ExterminateTenantData(_activeTenantId!);

                if (!response.IsValid)
                {
                    AddErrors(response.Errors);
                    AddLogErrorItems(response.Errors);
                    _selectedTabIndex = 3;
                    return;
                }

                // Export text, import text and the stored-export selection are cleared, so nothing
                // on screen still shows data from before the wipe.
                _exportJson = null;
                _importJson = null;
                _selectedSavedDataId = null;
                AddLogMessage("Tenant data exterminated.");

                // LoadModel clears _successMessage, so the success message is set after it. The
                // log entry written before it survives, because LoadModel does not touch the log.
                await LoadModel();
                _successMessage = "Tenant data exterminated.";
                _selectedTabIndex = 3;
            }
            catch (Exception ex)
            {
                _errors.Add(ex.Message);
                AddLogMessage(ex.Message, true);
                _selectedTabIndex = 3;
            }
            finally
            {
                _isExterminating = false;
            }
        }

        /// <summary>
        /// Gives the trimmed user-entered name, or, when that is blank, "Export" followed by the
        /// current local date as two-digit year, month and day.
        /// </summary>
        private string GetSaveName()
        {
            if (!string.IsNullOrWhiteSpace(_saveName))
            {
                return _saveName.Trim();
            }

            return $"Export {DateTime.Now:yy-MM-dd}";
        }

        /// <summary>
        /// Opens the shared confirmation dialog with a danger-styled button by default. The
        /// parameter keys come from nameof, so they follow the dialog's property names.
        /// </summary>
        private async Task<bool> ConfirmAction(
            string title,
            string message,
            string? detail = null,
            string confirmText = "Confirm",
            string confirmButtonClass = "btn-danger",
            string? confirmIcon = null)
        {
            var result = await VPDialogService.OpenAsync<VPConfirmDialog>(
                title,
                new Dictionary<string, object?>
                {
                    [nameof(PelveTix.Base.Server.Components.VP.Dialogs.VPConfirmDialog.Message)] = message,
                    [nameof(PelveTix.Base.Server.Components.VP.Dialogs.VPConfirmDialog.Detail)] = detail,
                    [nameof(PelveTix.Base.Server.Components.VP.Dialogs.VPConfirmDialog.ConfirmText)] = confirmText,
                    [nameof(PelveTix.Base.Server.Components.VP.Dialogs.VPConfirmDialog.ConfirmButtonClass)] = confirmButtonClass,
                    [nameof(PelveTix.Base.Server.Components.VP.Dialogs.VPConfirmDialog.ConfirmIcon)] = confirmIcon
                },
                new VPDialogOptions
                {
                    SizeCssClass = "modal-sm",
                    CloseOnBackdropClick = true
                });

            // Only a boxed true counts as confirmation. A null result or any other value is
            // treated as declined.
            return result is true;
        }

        /// <summary>
        /// Returns the module that was already imported, or imports it now and keeps the reference.
        /// This covers clicks that run before the import in OnAfterRenderAsync has finished.
        /// </summary>
        private async Task<IJSObjectReference> GetTenantMigrationModuleAsync()
        {
            return _tenantMigrationModule ??=
                await JsRuntime.InvokeAsync<IJSObjectReference>("import", TenantMigrationModulePath);
        }

        /// <summary>
        /// Works out which tenant and user the next operation should use, adding an error and
        /// returning false when a required value is missing. It runs at the start of every
        /// operation except the clipboard and download actions and the deletion of a stored export.
        /// </summary>
        private async Task<bool> TryRefreshActiveContextAsync(bool requireUserId = false)
        {
            var authenticationState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authenticationState.User;
            var httpContext = HttpContextAccessor.HttpContext;
            // The user id comes from the authentication state first and from the HTTP context user
            // only as a fallback. Either source may be missing, because HttpContext can be null.
            var userId = user?.UserId() ?? httpContext?.User?.UserId();

            // _activeUserId is only overwritten when a user id is found, so a value from an
            // earlier call is kept.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                _activeUserId = userId;
            }

            // _activeTenantId, by contrast, is reset on every call. It becomes null when there is
            // no HTTP context or no tenant cookie.
            _activeTenantId = httpContext?.GetActiveTenantIdCookie();

            // Without a cookie, the user's last selected tenant is used, but only if
            // AllowedTenantService reports that tenant as active. Otherwise the tenant stays blank
            // and the method fails below.
            if (string.IsNullOrWhiteSpace(_activeTenantId) && !string.IsNullOrWhiteSpace(_activeUserId))
            {
                var selectedTenantId = UserTenantSelectionService.GetLastSelectedTenantId(_activeUserId);

                if (!string.IsNullOrWhiteSpace(selectedTenantId) && AllowedTenantService.IsActive(selectedTenantId))
                {
                    _activeTenantId = selectedTenantId;
                }
            }

            if (string.IsNullOrWhiteSpace(_activeTenantId))
            {
                _errors.Add("Active tenant is missing. Select a tenant before using tenant migration.");
                return false;
            }

            if (requireUserId && string.IsNullOrWhiteSpace(_activeUserId))
            {
                _errors.Add("Active user is missing. Sign in again before saving tenant migration data.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the entity selection with the entities named in a comma-separated filter.
        /// Matching ignores case, and the stored name is taken from the entity list. For example,
        /// "orders, USERS" against entities "Orders", "Users" and "Tickets" selects "Orders" and
        /// "Users". Names that match no entity are ignored.
        /// </summary>
        private void ApplyEntityFilter(string? filterJson)
        {
            if (_model?.Info?.AvailableEntities is null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(filterJson))
            {
                return;
            }

            var selectedNames = filterJson
                .Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

            // A filter made only of commas or spaces has no names after splitting. In that case
            // the current selection is left unchanged rather than emptied.
            if (!selectedNames.Any())
            {
                return;
            }

            _selectedEntityNames.Clear();

            foreach (var entity in _model.Info.AvailableEntities)
            {
                if (selectedNames.Contains(entity.Name))
                {
                    _selectedEntityNames.Add(entity.Name);
                }
            }
        }

        /// <summary>
        /// A blank name becomes "tenant-export.json", and other names are trimmed. A name with no
        /// dot gets ".json" added: " backup " becomes "backup.json", while "backup.txt" is kept as
        /// it is.
        /// </summary>
        private static string NormalizeFileName(string? fileName)
        {
            var normalized = string.IsNullOrWhiteSpace(fileName)
                ? "tenant-export.json"
                : fileName.Trim();

            return normalized.Contains('.') ? normalized : $"{normalized}.json";
        }

        private void AddErrors(IEnumerable<string> errors)
        {
            foreach (var error in errors)
            {
                _errors.Add(error);
            }
        }

        /// <summary>
        /// Adds each error message as an error log item at the top. Walking the list in reverse
        /// while inserting at index 0 keeps the original order: errors [A, B] give a log that
        /// starts A, B, followed by older items.
        /// </summary>
        private void AddLogErrorItems(IEnumerable<string> logItems)
        {
            foreach (var logItem in logItems.Reverse())
            {
                _logItems.Insert(0, new SharedLogItem
                {
                    Message = logItem,
                    IsError = true
                });
            }
        }

        /// <summary>
        /// Inserts service log items at the top in their original order, using the same
        /// reverse-then-insert-at-0 approach. A null list adds nothing.
        /// </summary>
        private void AddLogItems(IEnumerable<SharedLogItem>? logItems)
        {
            if (logItems is null)
            {
                return;
            }

            foreach (var logItem in logItems.Reverse())
            {
                _logItems.Insert(0, logItem);
            }
        }

        /// <summary>
        /// A single message goes to the top of the log. Only error messages and success notes use
        /// it, and the entity name is never passed here.
        /// </summary>
        private void AddLogMessage(string message, bool isError = false, string? entityName = null)
        {
            _logItems.Insert(0, new SharedLogItem
            {
                Message = message,
                IsError = isError,
                EntityName = entityName
            });
        }

        private Task ClearLog()
        {
            _logItems.Clear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Releases the JavaScript module reference if it was ever imported. When the page closes
        /// before the first render, nothing was imported and there is nothing to release.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (_tenantMigrationModule is not null)
            {
                await _tenantMigrationModule.DisposeAsync();
            }
        }

        /// <summary>
        /// Builds the whole page by hand. Each section helper gets its own sequence number and
        /// opens a region, so the sequence numbers inside each helper can start again at 0 without
        /// clashing with the others.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, "Tenant data migrations")));
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container-fluid vp-admin-page");
            builder.AddAttribute(4, ScopeAttribute);

            RenderHeader(builder, 5);
            RenderAlerts(builder, 6);
            RenderOverview(builder, 7);
            RenderContent(builder, 8);

            builder.CloseElement();
        }

        private void RenderHeader(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "page-title-head vp-admin-page-title d-flex align-items-center gap-2 mb-3");
            builder.AddAttribute(2, ScopeAttribute);
            builder.AddMarkupContent(3,
                $"<div class=\"flex-grow-1\" {ScopeAttribute}>" +
                $"<h4 class=\"page-main-title mb-0\" {ScopeAttribute}>Tenant data migrations</h4>" +
                $"<div class=\"text-muted small\" {ScopeAttribute}>Import, export and clean up tenant data for the active tenant.</div>" +
                "</div>");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "vp-admin-page-actions");
            builder.AddAttribute(6, ScopeAttribute);
            builder.OpenComponent<VPButton>(7);
            builder.AddComponentParameter(8, "Icon", "refresh");
            builder.AddComponentParameter(9, "Text", "Refresh");
            builder.AddComponentParameter(10, "Class", "btn-light btn-sm");
            builder.AddComponentParameter(11, "Click", OnClick(LoadModel));
            builder.AddComponentParameter(12, "IsBusy", _isLoading);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseRegion();
        }

        private void RenderAlerts(RenderTreeBuilder builder, int sequence)
        {
            // No alert wrapper is rendered when there is neither a success message nor an error.
            if (string.IsNullOrEmpty(_successMessage) && !_errors.Any())
            {
                return;
            }

            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "vp-admin-alerts");
            builder.AddAttribute(2, ScopeAttribute);

            if (!string.IsNullOrEmpty(_successMessage))
            {
                builder.OpenComponent<VPAlert>(3);
                builder.AddComponentParameter(4, "AlertStyle", VPAlertStyle.Success);
                builder.AddComponentParameter(5, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(6, "AllowClose", true);
                // Closing the success alert just clears the message. The re-render comes from the
                // callback's receiver being this component.
                builder.AddComponentParameter(7, "Close", EventCallback.Factory.Create(this, () => { _successMessage = null; }));
                builder.AddAttribute(8, "ChildContent", (RenderFragment)(content => content.AddContent(0, _successMessage)));
                builder.CloseComponent();
            }

            if (_errors.Any())
            {
                builder.OpenComponent<VPAlert>(9);
                builder.AddComponentParameter(10, "AlertStyle", VPAlertStyle.Danger);
                builder.AddComponentParameter(11, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(12, "AllowClose", false);
                builder.AddAttribute(13, "ChildContent", (RenderFragment)(content =>
                {
                    foreach (var error in _errors)
                    {
                        content.OpenElement(0, "div");
                        content.AddAttribute(1, ScopeAttribute);
                        content.AddContent(2, error);
                        content.CloseElement();
                    }
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();

            builder.CloseRegion();
        }

        private void RenderOverview(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "vp-admin-surface p-3");
            builder.AddAttribute(2, ScopeAttribute);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "vp-admin-value-grid tenant-migration-overview-grid");
            builder.AddAttribute(5, ScopeAttribute);

            RenderValueCard(builder, 6, "vp-admin-value-card vp-admin-value-accent", "Active tenant", _activeTenantId ?? "-");
            // Counts fall back to 0 while the model is not loaded, and the tenant card shows "-"
            // until a tenant is resolved.
            RenderValueCard(builder, 7, "vp-admin-value-card", "Saved exports", _model?.SavedDatas?.Count ?? 0);
            RenderValueCard(builder, 8, "vp-admin-value-card", "Available entities", _model?.Info?.AvailableEntities?.Count ?? 0);
            RenderValueCard(builder, 9, "vp-admin-value-card", "Log items", _logItems.Count);

            builder.CloseElement();

            builder.CloseElement();

            builder.CloseRegion();
        }

        /// <summary>
        /// Shows one label and value pair as a card, opening its own region so that several cards
        /// can be placed under the parent's sequence numbers.
        /// </summary>
        private static void RenderValueCard(RenderTreeBuilder builder, int sequence, string cssClass, string label, object value)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.AddAttribute(2, ScopeAttribute);

            builder.OpenElement(3, "span");
            builder.AddAttribute(4, ScopeAttribute);
            builder.AddContent(5, label);
            builder.CloseElement();

            builder.OpenElement(6, "strong");
            builder.AddAttribute(7, ScopeAttribute);
            builder.AddContent(8, value);
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseRegion();
        }

        private void RenderContent(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);

            // The three branches use separate sequence ranges (0–3, 4–11 and 12–19). This way the
            // renderer's diff never treats elements from one state as elements of another.
            if (_isLoading)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "tenant-migration-loading");
                builder.AddAttribute(2, ScopeAttribute);
                builder.OpenComponent<VPProgressBar>(3);
                builder.CloseComponent();
                builder.CloseElement();
            }
            else if (_model is null)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "vp-admin-alerts mt-3");
                builder.AddAttribute(6, ScopeAttribute);
                builder.OpenComponent<VPAlert>(7);
                builder.AddComponentParameter(8, "AlertStyle", VPAlertStyle.Warning);
                builder.AddComponentParameter(9, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(10, "AllowClose", false);
                builder.AddAttribute(11, "ChildContent", (RenderFragment)(content =>
                    content.AddMarkupContent(0, "Tenant migration data could not be loaded.")));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                // The model is copied to a local before the tab lambdas are built. The lambdas run
                // later, when RadzenTabs renders, and they then work with this non-null instance.
                var model = _model;

                builder.OpenElement(12, "section");
                builder.AddAttribute(13, "class", "tenant-migration-tabs-surface");
                builder.AddAttribute(14, ScopeAttribute);
                builder.OpenComponent<RadzenTabs>(15);
                builder.AddAttribute(16, "class", "tenant-migration-tabs");
                builder.AddComponentParameter(17, "SelectedIndex", _selectedTabIndex);
                // Two-way binding for the open tab, so a tab the user picks is kept when
                // operations set _selectedTabIndex again.
                builder.AddComponentParameter(18, "SelectedIndexChanged", EventCallback.Factory.Create<int>(this, value => { _selectedTabIndex = value; }));
                builder.AddAttribute(19, "Tabs", (RenderFragment)(tabs =>
                {
                    // The tab order sets the index values used elsewhere: 0 Import, 1 Export, 2
                    // Exterminate and 3 Log, which is why the handlers jump to 3.
                    RenderTab(tabs, 0, "Import", panel => RenderImportPanel(panel, model));
                    RenderTab(tabs, 1, "Export", panel => RenderExportPanel(panel, model));
                    RenderTab(tabs, 2, "Exterminate", RenderExterminatePanel);
                    RenderTab(tabs, 3, LogTabText, RenderLogPanel);
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps content in a RadzenTabsItem inside a region keyed by the tab's position, so each
        /// tab keeps its own sequence space.
        /// </summary>
        private static void RenderTab(RenderTreeBuilder builder, int sequence, string text, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RadzenTabsItem>(0);
            builder.AddComponentParameter(1, "Text", text);
            builder.AddAttribute(2, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Passes the import state and handlers to the import panel. Text edits and saved-data
        /// picks come back through SetImportJson and SetSelectedSavedData.
        /// </summary>
        private void RenderImportPanel(RenderTreeBuilder builder, TenantMigrationModel model)
        {
            builder.OpenComponent<TenantMigrationImportPanel>(0);
            builder.AddComponentParameter(1, "SavedDatas", model.SavedDatas);
            builder.AddComponentParameter(2, "ImportJson", _importJson);
            builder.AddComponentParameter(3, "SelectedSavedDataId", _selectedSavedDataId);
            builder.AddComponentParameter(4, "SelectedSavedData", SelectedSavedData);
            builder.AddComponentParameter(5, "IsImporting", _isImporting);
            builder.AddComponentParameter(6, "IsDeletingSavedData", _isDeletingSavedData);
            builder.AddComponentParameter(7, "IsPasting", _isPastingImport);
            builder.AddComponentParameter(8, "ImportJsonChanged", EventCallback.Factory.Create<string>(this, SetImportJson));
            builder.AddComponentParameter(9, "SelectedSavedDataIdChanged", EventCallback.Factory.Create<string>(this, SetSelectedSavedData));
            builder.AddComponentParameter(10, "Import", OnClick(ImportData));
            builder.AddComponentParameter(11, "Paste", OnClick(PasteImportText));
            builder.AddComponentParameter(12, "DeleteSavedData", OnClick(DeleteSavedData));
            builder.AddComponentParameter(13, "ClearImport", OnClick(ClearImport));
            builder.CloseComponent();
        }

        /// <summary>
        /// Passes the export state and handlers to the export panel, including the live
        /// _selectedEntityNames set, which changes through the EntitySelectionChanged callback.
        /// </summary>
        private void RenderExportPanel(RenderTreeBuilder builder, TenantMigrationModel model)
        {
            builder.OpenComponent<TenantMigrationExportPanel>(0);
            builder.AddComponentParameter(1, "AvailableEntities", model.Info.AvailableEntities);
            builder.AddComponentParameter(2, "SavedDatas", model.SavedDatas);
            builder.AddComponentParameter(3, "ExportJson", _exportJson);
            builder.AddComponentParameter(4, "SelectedEntityNames", _selectedEntityNames);
            builder.AddComponentParameter(5, "FileName", _fileName);
            builder.AddComponentParameter(6, "SaveName", _saveName);
            builder.AddComponentParameter(7, "IsExporting", _isExporting);
            builder.AddComponentParameter(8, "IsSaving", _isSavingExport);
            builder.AddComponentParameter(9, "FileNameChanged", EventCallback.Factory.Create<string>(this, SetFileName));
            builder.AddComponentParameter(10, "SaveNameChanged", EventCallback.Factory.Create<string>(this, SetSaveName));
            builder.AddComponentParameter(11, "EntitySelectionChanged", EventCallback.Factory.Create<TenantMigrationEntitySelection>(this, SetEntitySelection));
            builder.AddComponentParameter(12, "Export", OnClick(ExportData));
            builder.AddComponentParameter(13, "Copy", OnClick(CopyExportText));
            builder.AddComponentParameter(14, "Download", OnClick(DownloadExport));
            builder.AddComponentParameter(15, "Save", OnClick(SaveExport));
            builder.CloseComponent();
        }

        private void RenderExterminatePanel(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TenantMigrationExterminatePanel>(0);
            builder.AddComponentParameter(1, "IsBusy", _isExterminating);
            builder.AddComponentParameter(2, "Exterminate", OnClick(ExterminateData));
            builder.CloseComponent();
        }

        /// <summary>
        /// The log panel gets the live list, which already holds newest items first.
        /// </summary>
        private void RenderLogPanel(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TenantMigrationLogPanel>(0);
            builder.AddComponentParameter(1, "Items", _logItems);
            builder.AddComponentParameter(2, "Clear", OnClick(ClearLog));
            builder.CloseComponent();
        }

        /// <summary>
        /// Wraps an async handler as a click callback with this component as receiver, so the page
        /// re-renders once the handler's task finishes. Busy flags and messages set inside the
        /// handler are then shown.
        /// </summary>
        private EventCallback<MouseEventArgs> OnClick(Func<Task> handler)
        {
            return EventCallback.Factory.Create<MouseEventArgs>(this, handler);
        }
    }
}
