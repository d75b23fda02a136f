/*
 * Renders an admin page that lists the custom fields synced from auth, with dialogs to add, edit
 * and delete them. Each change goes through SystemConfigurationWebAppService, and its outcome is
 * shown through shared page state (the list, the error list, a success message and two row-marker
 * IDs) that BuildRenderTree reads on every render. Add and edit reload the whole list after a
 * saved dialog, while delete removes the row locally. After an edit, the changed row is
 * highlighted and a background task clears the highlight about 2.5 seconds later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.SystemConfiguration
{
    /// <summary>
    /// StreamRendering lets the first render go out while OnInitializedAsync is still loading, so
    /// the grid can show its loading state before the data arrives.
    /// </summary>
    [Authorize(Policy = "PelveTix_Base_Policy_SystemConfiguration")]
    [StreamRendering(true)]
    [Layout(typeof(MainAdminLayout))]
    [Route("/admin/blazor/system-configuration/auth-sync-custom-fields")]
    public class AuthSyncCustomFields : PelveTixAdminPageBase
    {
        /// <summary>
        /// These are the page sizes offered by the grid; the default PageSize of 20 set below is
        /// one of them.
        /// </summary>
        private readonly int[] _pageSizeOptions = new[] { 10, 20, 50, 100 };

        /// <summary>
        /// Holds the full list bound to the grid and the field count. Code that changes it replaces
        /// the instance rather than mutating it, so the grid sees a new Data value.
        /// </summary>
        private List<CustomFieldToSyncListItem> _customFields = new();
        /// <summary>
        /// Any non-empty list shows a danger alert that cannot be closed; it is only replaced or
        /// emptied by the next load, edit or delete.
        /// </summary>
        private List<string> _errors = new();
        private bool _isLoading;
        private string? _successMessage;
        /// <summary>
        /// Holds the ID of the row whose delete is in flight; IsItemBusy compares each row against
        /// it to put both of that row's buttons into the busy state.
        /// </summary>
        private string? _actionCustomFieldId;
        /// <summary>
        /// Holds the ID of the row to highlight after an edit; OnRowRender reads it, and
        /// ClearUpdatedRowMarkerAsync resets it.
        /// </summary>
        private string? _updatedCustomFieldId;

        [Inject]
        protected SystemConfigurationWebAppService SystemConfigurationWebAppService { get; set; } = default!;

        [Inject]
        protected VPDialogService VPDialogService { get; set; } = default!;

        /// <summary>
        /// The sequence numbers passed to the builder must stay fixed for each source position so
        /// Blazor can diff renders. Any element added here needs its own unused number, while loop
        /// bodies reuse the same numbers on every pass.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(2, "Sync custom fields");
            }));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container-fluid vp-admin-page auth-sync-custom-fields-page");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "page-title-head vp-admin-page-title auth-sync-custom-fields-page-title d-flex align-items-center gap-2 mb-3");
            builder.AddMarkupContent(7,
                "<div class=\"flex-grow-1\">" +
                "<h4 class=\"page-main-title mb-0\">Sync custom fields</h4>" +
                "<div class=\"text-muted small\">Manage which custom fields are synchronised into the system.</div>" +
                "</div>");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "vp-admin-page-actions auth-sync-custom-fields-page-actions");
            builder.AddMarkupContent(10,
                "<a href=\"/admin/blazor/system-configuration\" class=\"btn btn-light btn-sm\" title=\"Back to system configuration\">" +
                "<i class=\"ti ti-arrow-left me-1\" aria-hidden=\"true\"></i>Back</a>");

            builder.OpenComponent<VPButton>(11);
            builder.AddComponentParameter(12, "Icon", "plus");
            builder.AddComponentParameter(13, "Text", "New");
            builder.AddComponentParameter(14, "Class", "btn-success btn-sm");
            // Passing LoadCustomFields as the Refresh handler reuses the same loading and error
            // handling as the initial load.
            builder.AddComponentParameter(15, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenAddDialog));
            builder.CloseComponent();

            builder.OpenComponent<VPButton>(16);
            builder.AddComponentParameter(17, "Icon", "refresh");
            builder.AddComponentParameter(18, "Text", "Refresh");
            builder.AddComponentParameter(19, "Class", "btn-light btn-sm");
            builder.AddComponentParameter(20, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, LoadCustomFields));
            builder.AddComponentParameter(21, "IsBusy", _isLoading);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            if (!string.IsNullOrEmpty(_successMessage))
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "vp-admin-alerts auth-sync-custom-fields-alerts");
                builder.OpenComponent<VPAlert>(24);
                builder.AddComponentParameter(25, "AlertStyle", VPAlertStyle.Success);
                builder.AddComponentParameter(26, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(27, "AllowClose", true);
                // Only the success message is dismissible; closing it just nulls the field, and
                // the EventCallback tied to this component triggers the re-render.
                builder.AddComponentParameter(28, "Close", EventCallback.Factory.Create(this, () => { _successMessage = null; }));
                builder.AddAttribute(29, "ChildContent", (RenderFragment)(alertBuilder =>
                {
                    alertBuilder.AddContent(30, _successMessage);
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            if (_errors.Any())
            {
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "vp-admin-alerts auth-sync-custom-fields-alerts");
                builder.OpenComponent<VPAlert>(33);
                builder.AddComponentParameter(34, "AlertStyle", VPAlertStyle.Danger);
                builder.AddComponentParameter(35, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(36, "AllowClose", false);
                builder.AddAttribute(37, "ChildContent", (RenderFragment)(alertBuilder =>
                {
                    foreach (var error in _errors)
                    {
                        // Each error gets its own div so that several messages stack as separate
                        // lines inside one alert.
                        alertBuilder.OpenElement(38, "div");
                        alertBuilder.AddContent(39, error);
                        alertBuilder.CloseElement();
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(40, "section");
            builder.AddAttribute(41, "class", "vp-admin-surface auth-sync-custom-fields-surface");

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "vp-admin-grid-head auth-sync-custom-fields-grid-head");
            builder.AddMarkupContent(44,
                "<div>" +
                "<h5 class=\"vp-admin-section-title\">Sync custom fields</h5>" +
                "<p class=\"vp-admin-section-description\">Review the custom field IDs and descriptions that are synced from auth.</p>" +
                "</div>");

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "auth-sync-custom-fields-grid-count");
            builder.OpenElement(47, "strong");
            // This shows the size of the whole loaded list, not the number of rows left after grid
            // filtering or paging.
            builder.AddContent(48, _customFields.Count);
            builder.CloseElement();
            builder.AddMarkupContent(49, "<span>fields</span>");
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenComponent<RadzenDataGrid<CustomFieldToSyncListItem>>(50);
            // With the whole list passed as Data, the Radzen grid sorts, filters and pages in
            // memory, and Count matches the full list length.
            builder.AddComponentParameter(51, "Data", (IEnumerable<CustomFieldToSyncListItem>)_customFields);
            builder.AddComponentParameter(52, "Count", _customFields.Count);
            builder.AddComponentParameter(53, "IsLoading", _isLoading);
            builder.AddComponentParameter(54, "AllowFiltering", true);
            builder.AddComponentParameter(55, "AllowSorting", true);
            builder.AddComponentParameter(56, "AllowPaging", true);
            builder.AddComponentParameter(57, "AllowColumnResize", true);
            builder.AddComponentParameter(58, "FilterCaseSensitivity", FilterCaseSensitivity.CaseInsensitive);
            builder.AddComponentParameter(59, "LogicalFilterOperator", LogicalFilterOperator.And);
            builder.AddComponentParameter(60, "PageSize", 20);
            builder.AddComponentParameter(61, "PageSizeOptions", (IEnumerable<int>)_pageSizeOptions);
            builder.AddComponentParameter(62, "EmptyText", "No sync custom fields found");
            builder.AddComponentParameter(63, "RowRender", new Action<RowRenderEventArgs<CustomFieldToSyncListItem>>(OnRowRender));
            builder.AddComponentParameter(64, "Class", "auth-sync-custom-fields-grid");
            // The first two columns bind by property name, so these strings must match the
            // properties of CustomFieldToSyncListItem for sorting and filtering to work.
            builder.AddAttribute(65, "Columns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<RadzenDataGridColumn<CustomFieldToSyncListItem>>(66);
                columnsBuilder.AddComponentParameter(67, "Property", "CustomFieldId");
                columnsBuilder.AddComponentParameter(68, "Title", "Custom field ID");
                columnsBuilder.AddComponentParameter(69, "Width", "280px");
                columnsBuilder.AddAttribute(70, "Template", (RenderFragment<CustomFieldToSyncListItem>)(customField => templateBuilder =>
                {
                    templateBuilder.OpenElement(71, "span");
                    templateBuilder.AddAttribute(72, "class", "auth-sync-custom-field-id");
                    // The title attribute repeats the full value as a tooltip, so text cut off by
                    // the column width can still be read.
                    templateBuilder.AddAttribute(73, "title", customField.CustomFieldId);
                    templateBuilder.AddContent(74, customField.CustomFieldId);
                    templateBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<RadzenDataGridColumn<CustomFieldToSyncListItem>>(75);
                columnsBuilder.AddComponentParameter(76, "Property", "Description");
                columnsBuilder.AddComponentParameter(77, "Title", "Description");
                columnsBuilder.AddAttribute(78, "Template", (RenderFragment<CustomFieldToSyncListItem>)(customField => templateBuilder =>
                {
                    templateBuilder.OpenElement(79, "span");
                    templateBuilder.AddAttribute(80, "class", "auth-sync-custom-field-description");
                    templateBuilder.AddAttribute(81, "title", customField.Description);
                    templateBuilder.AddContent(82, customField.Description);
                    templateBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<RadzenDataGridColumn<CustomFieldToSyncListItem>>(83);
                // The action column has no Property and is neither sortable nor filterable,
                // because it only hosts the per-row buttons.
                columnsBuilder.AddComponentParameter(84, "Title", "");
                columnsBuilder.AddComponentParameter(85, "Width", "120px");
                columnsBuilder.AddComponentParameter(86, "Sortable", false);
                columnsBuilder.AddComponentParameter(87, "Filterable", false);
                columnsBuilder.AddAttribute(88, "Template", (RenderFragment<CustomFieldToSyncListItem>)(customField => templateBuilder =>
                {
                    templateBuilder.OpenElement(89, "div");
                    templateBuilder.AddAttribute(90, "class", "auth-sync-custom-field-actions");

                    templateBuilder.OpenComponent<VPButton>(91);
                    templateBuilder.AddComponentParameter(92, "Icon", "edit");
                    templateBuilder.AddComponentParameter(93, "Title", "Edit");
                    templateBuilder.AddComponentParameter(94, "Class", "btn-light btn-sm");
                    // Each lambda captures the row's own item, so the click acts on the row it was
                    // rendered in.
                    templateBuilder.AddComponentParameter(95, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenEditDialog(customField)));
                    templateBuilder.AddComponentParameter(96, "IsBusy", IsItemBusy(customField));
                    templateBuilder.CloseComponent();

                    templateBuilder.OpenComponent<VPButton>(97);
                    templateBuilder.AddComponentParameter(98, "Icon", "trash");
                    templateBuilder.AddComponentParameter(99, "Title", "Delete");
                    templateBuilder.AddComponentParameter(100, "Class", "btn-danger btn-sm");
                    templateBuilder.AddComponentParameter(101, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteCustomField(customField)));
                    templateBuilder.AddComponentParameter(102, "IsBusy", IsItemBusy(customField));
                    templateBuilder.CloseComponent();

                    templateBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The list loads once on first initialization; after that, it reloads only on Refresh or
        /// after a saved add or edit.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await LoadCustomFields();
        }

        /// <summary>
        /// Errors are cleared at the start, but the success message is not, so an "added" or
        /// "updated" message set just before this call survives the reload.
        /// </summary>
        private async Task LoadCustomFields()
        {
            _isLoading = true;
            _errors = new List<string>();

            try
            {
                // Yielding makes the method return an incomplete task even if the service answers
                // synchronously, so Blazor renders the loading state before the data replaces it.
                await Task.Yield();
                var customFields = await SystemConfigurationWebAppService.GetCustomFieldsToSyncListAsync();
                _customFields = customFields;
            }
            catch (Exception ex)
            {
                // A failed load empties the grid instead of leaving stale rows, and shows the
                // exception text as the only error.
                _customFields = new List<CustomFieldToSyncListItem>();
                _errors = new List<string> { ex.Message };
            }
            finally
            {
                // Loading is reset in finally so the Refresh button and the grid never stay busy
                // after an exception.
                _isLoading = false;
            }
        }

        private async Task OpenAddDialog()
        {
            // The dialog gets this same model instance, so the success message below reads
            // whatever ID the model holds after the dialog closes.
            var model = new AddAuthSyncCustomFieldViewModel();
            var saved = await OpenDialog("New sync custom field", model, isEdit: false);

            if (!saved)
            {
                return;
            }

            _successMessage = $"'{model.CustomFieldId}' has been added.";
            // The list is reloaded from the service instead of adding the row locally, so the grid
            // shows the stored data.
            await LoadCustomFields();
        }

        /// <summary>
        /// Fetches a fresh view model by ID before opening the dialog. If the fetch throws or
        /// returns null, an error is set and no dialog opens.
        /// </summary>
        private async Task OpenEditDialog(CustomFieldToSyncListItem customField)
        {
            AddAuthSyncCustomFieldViewModel? model;
            try
            {
                model = await SystemConfigurationWebAppService.GetAuthSyncCustomFieldViewModelAsync(customField.CustomFieldId);
            }
            catch (Exception ex)
            {
                _errors = new List<string> { ex.Message };
                return;
            }

            if (model == null)
            {
                _errors = new List<string> { $"Custom field '{customField.CustomFieldId}' was not found." };
                return;
            }

            var saved = await OpenDialog("Edit sync custom field", model, isEdit: true);

            if (!saved)
            {
                return;
            }

            // The marker is set before the reload so the render after loading already highlights
            // the row. It uses the model's ID after the dialog, in case the dialog changed it.
            _updatedCustomFieldId = model.CustomFieldId;
            _successMessage = $"'{model.CustomFieldId}' has been updated.";
            await LoadCustomFields();
            // The discard starts the clearing task without awaiting it, so this handler finishes
            // and the page renders the highlight at once.
            _ = ClearUpdatedRowMarkerAsync();
        }

        private async Task<bool> OpenDialog(string title, AddAuthSyncCustomFieldViewModel model, bool isEdit)
        {
            var result = await VPDialogService.OpenAsync<AuthSyncCustomFieldDialog>(
                title,
                new Dictionary<string, object>
                {
                    ["Model"] = model,
                    ["IsEdit"] = isEdit
                },
                null);

            // Only a boolean true counts as saved; a null result, a false, or any other type
            // returned by the dialog all give false.
            return result is bool saved && saved;
        }

        private async Task DeleteCustomField(CustomFieldToSyncListItem customField)
        {
            // Confirmation comes first, so cancelling leaves the current messages and busy state
            // untouched.
            var confirmed = await ConfirmDelete(customField);

            if (!confirmed)
            {
                return;
            }

            // Setting the busy ID before the awaited call lets the row's buttons render as busy
            // while the delete runs.
            _actionCustomFieldId = customField.CustomFieldId;
            _errors = new List<string>();
            _successMessage = null;

            try
            {
                var success = await SystemConfigurationWebAppService.DeleteAuthSyncCustomFieldAsync(customField.CustomFieldId);

                if (!success)
                {
                    // A false result from the service keeps the row in the list. The early return
                    // still runs the finally block, which clears the busy ID.
                    _errors = new List<string> { $"Failed to delete custom field '{customField.CustomFieldId}'." };
                    return;
                }

                // A new list without the row replaces the local one instead of a reload, which saves
                // a round trip. The grid sees new Data only when the list instance changes; the row
                // count and the grid both read from this list.
                _customFields = _customFields.Where(x => x != customField).ToList();
                _successMessage = $"'{customField.CustomFieldId}' has been deleted.";
            }
            catch (Exception ex)
            {
                _errors = new List<string> { ex.Message };
            }
            finally
            {
                // Clearing in finally releases the row's buttons on success, on failure and on an
                // exception alike.
                _actionCustomFieldId = null;
            }
        }

        private async Task<bool> ConfirmDelete(CustomFieldToSyncListItem customField)
        {
            // Opens a small confirmation modal that can also be dismissed by clicking the
            // backdrop. Like OpenDialog, it treats anything but a boolean true as "no".
            var result = await VPDialogService.OpenAsync<VPConfirmDialog>(
                "Delete sync custom field",
                new Dictionary<string, object>
                {
                    ["Message"] = $"Delete '{customField.CustomFieldId}'?",
                    ["Detail"] = "This removes the custom field from auth sync configuration.",
                    ["ConfirmText"] = "Delete",
                    ["ConfirmButtonClass"] = "btn-danger",
                    ["ConfirmIcon"] = "trash"
                },
                new VPDialogOptions
                {
                    SizeCssClass = "modal-sm",
                    CloseOnBackdropClick = true
                });

            return result is bool confirmed && confirmed;
        }

        private bool IsItemBusy(CustomFieldToSyncListItem customField)
        {
            // Two rows with the same CustomFieldId would both show as busy, since matching is by
            // ID, not by instance.
            return customField.CustomFieldId == _actionCustomFieldId;
        }

        private void OnRowRender(RowRenderEventArgs<CustomFieldToSyncListItem> args)
        {
            // The RowRender callback runs for each row the grid renders, so only the row whose ID
            // matches the marker gets the highlight class.
            if (args.Data.CustomFieldId == _updatedCustomFieldId)
            {
                // This replaces any class attribute already set for the row instead of appending
                // to it.
                args.Attributes["class"] = "vp-grid-row-updated";
            }
        }

        private async Task ClearUpdatedRowMarkerAsync()
        {
            // The ID is copied first so that, after the delay, the code can tell whether a later
            // edit has moved the marker.
            var customFieldId = _updatedCustomFieldId;

            if (string.IsNullOrEmpty(customFieldId))
            {
                return;
            }

            await Task.Delay(2500);

            // If another edit set a new marker during the wait, this call leaves it alone and that
            // edit's own call clears it. For example, if row A is edited at 0 s and row B at 1 s,
            // A's call finds B's ID at 2.5 s and returns, and B's call clears the marker at about
            // 3.5 s.
            if (_updatedCustomFieldId != customFieldId)
            {
                return;
            }

            _updatedCustomFieldId = null;
            // The delay completes outside any event handler, so no automatic re-render follows.
            // InvokeAsync runs StateHasChanged on the component's dispatcher to remove the
            // highlight.
            await InvokeAsync(StateHasChanged);
        }
    }
}
