/*
 * Edits a queued email for the current tenant in the admin area. On initialization it checks the
 * tenant context, loads the edit view model for the route Id, fills an empty Body from the
 * editor's HTML and marks every existing attachment with a non-empty id as selected. The file
 * picker and the attachment toggles do nothing unless a tenant is present and the model has
 * loaded. Submitting validates the form, then Save converts the chosen files, sends the model,
 * tenant and files to the service, and either shows the returned errors or goes to the email list.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Email
{
    [Authorize(Policy = "PelveTix_Base_Policy_EmailQueueManage")]
    [StreamRendering(true)]
    [Layout(typeof(MainAdminLayout))]
    [Route("/admin/blazor/email/edit/{Id}")]
    public partial class EmailEdit : PelveTixAdminPageBase
    {
        #region ================================================================================================ Fields

        /// <summary>
        /// Stays null when the tenant is missing or the service returns nothing. Submit and Save
        /// dereference it with ! and expect it to be loaded.
        /// </summary>
        private EmailAddOrEditViewModel? _model;
        /// <summary>
        /// Captured once during initialization. Save uses this value, not a fresh read of the
        /// context's TenantId.
        /// </summary>
        private string? _activeTenantId;
        private bool _isSaving;
        private bool _tenantIsMissing;

        #endregion ================================================================================================ Fields


        #region ========================================================================================= Properties

        [Parameter]
        public string? Id { get; set; }

        [Inject]
        protected EmailWebAppService EmailWebAppService { get; set; } = default!;

        [Inject]
        protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

        [Inject]
        protected NavigationManager NavigationManager { get; set; } = default!;

        /// <summary>
        /// Gate for the selection handlers: false while the tenant is missing or the model is null.
        /// </summary>
        private bool CanEdit => !_tenantIsMissing && _model is not null;

        #endregion ========================================================================================= Properties


        #region ===================================================================================== Lifecycle methods

        protected override async Task OnInitializedAsync()
        {
            // With no tenant, the service is never called, so _model stays null and CanEdit is
            // false. _isLoading is still cleared so the page can render the missing-tenant state.
            if (!CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
            {
                _tenantIsMissing = true;
                _isLoading = false;
                return;
            }

            _activeTenantId = CurrentTenantContext.TenantId;
            _model = await EmailWebAppService.GetEditViewModelAsync(Id, _activeTenantId);

            if (_model is not null)
            {
                // An email with Body "" and editor HTML "<p>Hi</p>" starts with Body "<p>Hi</p>".
                // A non-empty Body is kept as it is.
                if (string.IsNullOrEmpty(_model.Body))
                {
                    _model.Body = _model.WysiwygEditor?.HtmlContent;
                }

                // Attachments with ids "a", "" and null give ["a"], so each existing attachment
                // with an id starts selected and is kept unless the user unchecks it.
                _model.ExistingEmailAttachmentIds = _model.ExistingEmailAttachments
                    .Select(x => x.EmailQueueFileId)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToList();
            }

            _isLoading = false;
        }

        #endregion ===================================================================================== Lifecycle methods


        #region ========================================================================================== Form methods

        private void OnFilesSelected(InputFileChangeEventArgs args)
        {
            if (!CanEdit)
            {
                return;
            }

            // Each selection replaces the earlier one instead of adding to it. Choosing more than
            // 50 files clears the selection and shows an error instead.
            if (args.FileCount > 50)
            {
                _selectedFiles = [];
                _model!.Errors.Add("Select no more than 50 files.");
                return;
            }

            // The cap of 50 matches the guard above. GetMultipleFiles throws when more files than
            // the maximum are chosen, so the count check must come first.
            _selectedFiles = args.GetMultipleFiles(50).ToList();
        }

        private bool IsExistingAttachmentSelected(string emailQueueFileId)
        {
            // A null id list counts as not selected.
            return _model!.ExistingEmailAttachmentIds?.Contains(emailQueueFileId) == true;
        }

        private void ToggleExistingAttachment(string emailQueueFileId, bool isSelected)
        {
            if (!CanEdit || string.IsNullOrEmpty(emailQueueFileId))
            {
                return;
            }

            // The list is created on first use. Duplicate adds are skipped so the list holds each
            // id once, and removing an id that is absent changes nothing.
            _model!.ExistingEmailAttachmentIds ??= [];

            if (isSelected)
            {
                if (!_model.ExistingEmailAttachmentIds.Contains(emailQueueFileId))
                {
                    _model.ExistingEmailAttachmentIds.Add(emailQueueFileId);
                }
            }
            else
            {
                _model.ExistingEmailAttachmentIds.Remove(emailQueueFileId);
            }
        }

        private async Task Submit(EditContext editContext)
        {
            // Errors from an earlier save are cleared even when validation then fails.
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
                // The context is checked again at save time, together with the captured tenant id.
                if (!CurrentTenantContext.IsInitialized || _tenantIsMissing || string.IsNullOrWhiteSpace(_activeTenantId))
                {
                    _model.Errors.Add("Tenant is missing. Select a tenant before saving the email.");
                    return;
                }

                var emailQueueFiles = await EmailQueueBrowserFileMapper.BuildEmailQueueFiles(_selectedFiles);
                var response = await EmailWebAppService.SaveEditAsync(_model, _activeTenantId, emailQueueFiles);

                if (!response.IsValid)
                {
                    foreach (var error in response.Errors)
                    {
                        _model.Errors.Add(error);
                    }
                    return;
                }

                // Navigation happens only after a valid response. On errors the user stays on the
                // form.
                NavigationManager.NavigateTo("/admin/blazor/email/list");
            }
            catch (Exception ex)
            {
                // Any failure in file mapping or saving is shown as a form error instead of
                // propagating. The finally block still clears _isSaving.
                _model.Errors.Add(ex.Message);
            }
            finally
            {
                _isSaving = false;
            }
        }

        #endregion ========================================================================================== Form methods
    }
}
