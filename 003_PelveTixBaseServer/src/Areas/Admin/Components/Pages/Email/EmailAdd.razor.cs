/*
 * Lets an admin compose an email and add it to the email queue of the active tenant.
 * OnInitializedAsync checks the tenant context and the signed-in user. If either is absent, it
 * sets a flag and adds an error, and CanSave then disables the file input and the save button.
 * Otherwise it asks EmailWebAppService for a prefilled model. Picked files wait in _selectedFiles.
 * On submit, data-annotation validation runs first, then Save maps the files, calls SaveAddAsync,
 * and either copies the returned errors onto the model or navigates to the list. The markup is
 * built by hand with RenderTreeBuilder, and the helpers open regions so their sequence numbers
 * restart at zero.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Email;

/// <summary>
/// Blazor page for adding email queue items for the active tenant.
/// </summary>
[Authorize(Policy = nameof(PelveTixPermissions.PelveTix_Base_Policy_EmailQueueManage))]
[StreamRendering(true)]
[Layout(typeof(MainAdminLayout))]
[Route("/admin/blazor/email/add")]
public class EmailAdd : PelveTixAdminPageBase
{
    /// <summary>
    /// Used by both Back links and by the redirect after a successful save, and concatenated
    /// directly into raw markup strings.
    /// </summary>
    private const string EmailListUrl = "/admin/blazor/email/list";

    /// <summary>
    /// Each selection replaces this list instead of adding to it, and a selection over the limit
    /// empties it.
    /// </summary>
    private List<IBrowserFile> _selectedFiles = [];

    /// <summary>
    /// Assigned a blank model as the first step of initialization, then replaced by the
    /// service-built model when tenant and user are present.
    /// </summary>
    private EmailAddOrEditViewModel _model = null!;
    /// <summary>
    /// Captured once during initialization; Save uses this copy and does not read the tenant
    /// context's id again.
    /// </summary>
    private string? _activeTenantId;
    /// <summary>
    /// True only while Save runs, and passed to the save button as IsBusy.
    /// </summary>
    private bool _isSaving;
    /// <summary>
    /// Set only during initialization and never reset, so a missing tenant keeps the page read-only
    /// for its lifetime.
    /// </summary>
    private bool _tenantIsMissing;
    private bool _userIsMissing;

    /// <summary>
    /// Email web app service.
    /// </summary>
    [Inject]
    protected EmailWebAppService EmailWebAppService { get; set; } = null!;

    /// <summary>
    /// Active tenant context.
    /// </summary>
    [Inject]
    protected ICurrentBaseContext CurrentTenantContext { get; set; } = null!;

    /// <summary>
    /// Authentication state provider.
    /// </summary>
    [Inject]
    protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = null!;

    /// <summary>
    /// Navigation manager.
    /// </summary>
    [Inject]
    protected NavigationManager NavigationManager { get; set; } = null!;

    /// <summary>
    /// For example, with no tenant selected this is false, so the file input and the save button
    /// both render disabled.
    /// </summary>
    private bool CanSave => !_tenantIsMissing && !_userIsMissing;

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        // A blank model exists before any await, so the early-return errors below have a list to
        // go into, and stream rendering has something to draw.
        _model = new EmailAddOrEditViewModel();

        // An uninitialized context and a blank tenant id count the same. Returning here skips the
        // user check, so _userIsMissing stays false, but CanSave is false anyway.
        if (!CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
        {
            _tenantIsMissing = true;
            _model.Errors.Add("Active tenant is missing. Select a tenant before adding an email.");
            return;
        }

        _activeTenantId = CurrentTenantContext.TenantId;
        // The null-conditional access covers a null state as well as a null principal.
        var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        var user = authState?.User;

        // Comparing with true covers a null user, a null identity and an unauthenticated identity
        // alike.
        if (user?.Identity?.IsAuthenticated != true)
        {
            _userIsMissing = true;
            _model.Errors.Add("Authenticated user is missing. Sign in before adding an email.");
            return;
        }

        // Replaces the blank model with the service's model; no errors have been added on this
        // path, so none are lost.
        _model = await EmailWebAppService.BuildAddModelAsync(_activeTenantId, user);

        // Seeds the body from the editor's HtmlContent when the service left it empty. If
        // WysiwygEditor is null, Body ends up null.
        if (string.IsNullOrEmpty(_model.Body))
        {
            _model.Body = _model.WysiwygEditor?.HtmlContent;
        }
    }

    private void OnFilesSelected(InputFileChangeEventArgs args)
    {
        // The count is checked before any file is read. For example, 51 files clears the list and
        // adds an error, which stays until the next submit clears the errors.
        if (args.FileCount > 50)
        {
            _selectedFiles = [];
            _model.Errors.Add("Select no more than 50 files.");
            return;
        }

        // GetMultipleFiles throws when more files arrive than its limit, so the check above keeps
        // this call within 50.
        _selectedFiles = args.GetMultipleFiles(50).ToList();
    }

    /// <summary>
    /// Errors are cleared before validation, so old service or file-count messages disappear. Field
    /// validation failures show through ValidationSummary and ValidationMessage, not through
    /// Errors.
    /// </summary>
    private async Task Submit(EditContext editContext)
    {
        _model.Errors.Clear();

        if (!editContext.Validate())
        {
            return;
        }

        await Save();
    }

    /// <summary>
    /// Re-checks tenant and user even though the button is disabled in those cases, so a submit
    /// that still gets through cannot save without them.
    /// </summary>
    private async Task Save()
    {
        _isSaving = true;
        _model.Errors.Clear();

        try
        {
            if (!CurrentTenantContext.IsInitialized || _tenantIsMissing || string.IsNullOrWhiteSpace(_activeTenantId))
            {
                _model.Errors.Add("Active tenant is missing. Select a tenant before saving the email.");
                return;
            }

            if (_userIsMissing)
            {
                _model.Errors.Add("Authenticated user is missing. Sign in before saving the email.");
                return;
            }

            // Reading the files happens inside the try, so a failure while reading a file becomes
            // an on-page error instead of an unhandled exception.
            var files = await EmailQueueBrowserFileMapper.BuildEmailQueueFiles(_selectedFiles);
            var response = await EmailWebAppService.SaveAddAsync(_model, _activeTenantId, files);

            // On a rejected save, the service's messages are added, and the page keeps the model
            // and the selected files for another try.
            if (!response.IsValid)
            {
                foreach (var error in response.Errors)
                {
                    _model.Errors.Add(error);
                }

                return;
            }

            // Navigation happens only on success. The finally block still resets the busy flag
            // first.
            NavigationManager.NavigateTo(EmailListUrl);
        }
        catch (Exception exception)
        {
            // Any exception from mapping or saving is shown as its message in the error alert.
            _model.Errors.Add(exception.Message);
        }
        finally
        {
            // Runs on the early returns as well, so the button never stays busy after a
            // missing-tenant or missing-user message.
            _isSaving = false;
        }
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals so the renderer can diff frames by position; each
        // nested fragment or region starts its own numbering at zero.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, "Add email")));
        builder.CloseComponent();

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-fluid vp-admin-page email-add-page");
        // Static header markup, with the list URL concatenated in as a link.
        builder.AddMarkupContent(4,
            "<div class=\"page-title-head vp-admin-page-title email-add-page-title d-flex align-items-center gap-2 mb-3\">" +
            "<div class=\"flex-grow-1\"><h4 class=\"page-main-title mb-0\">New Email</h4>" +
            "<div class=\"text-muted small\">Compose a message and add it to the email queue for the active tenant.</div></div>\n" +
            "<a href=\"" + EmailListUrl + "\" class=\"btn btn-light btn-sm\"><i class=\"ti ti-arrow-left me-1\" aria-hidden=\"true\"></i> Back</a></div>");

        // The progress bar shows only while no model exists. After the first step of
        // initialization, the form path renders instead.
        if (_model == null)
        {
            builder.OpenComponent<VPProgressBar>(5);
            builder.CloseComponent();
        }
        else
        {
            // All model errors (tenant, user, file count, service or exception messages) render
            // together in one non-closable danger alert, one div per message.
            if (_model.Errors.Any())
            {
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "vp-admin-alerts email-add-alerts");
                builder.OpenComponent<VPAlert>(8);
                builder.AddComponentParameter(9, "AlertStyle", VPAlertStyle.Danger);
                builder.AddComponentParameter(10, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(11, "AllowClose", false);
                builder.AddAttribute(12, "ChildContent", (RenderFragment)(alert =>
                {
                    foreach (var error in _model.Errors)
                    {
                        alert.OpenElement(0, "div");
                        alert.AddContent(1, error);
                        alert.CloseElement();
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<EditForm>(13);
            builder.AddComponentParameter(14, "Model", _model);
            builder.AddComponentParameter(15, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, Submit));
            // The EditContext argument is ignored, and BuildForm is converted to a RenderFragment
            // that reads _model directly.
            builder.AddAttribute(16, "ChildContent", (RenderFragment<EditContext>)(_ => BuildForm));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Builds the form body: message fields and editor on the left, queue context and attachments
    /// in an aside, then the action buttons.
    /// </summary>
    private void BuildForm(RenderTreeBuilder builder)
    {
        // This validator makes editContext.Validate in Submit check the model's data-annotation
        // attributes.
        builder.OpenComponent<DataAnnotationsValidator>(0);
        builder.CloseComponent();

        builder.OpenComponent<ValidationSummary>(1);
        builder.AddComponentParameter(2, "class", "email-add-validation-summary text-danger small");
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "email-add-workbench");

        builder.OpenElement(5, "main");
        builder.AddAttribute(6, "class", "email-add-compose");

        builder.OpenElement(7, "section");
        builder.AddAttribute(8, "class", "vp-admin-surface email-add-surface email-add-compose-panel");
        builder.AddMarkupContent(9,
            "<div class=\"email-add-compose-head\"><div class=\"email-add-compose-icon\"><i class=\"ti ti-mail-plus\" aria-hidden=\"true\"></i></div>" +
            "<div><h5 class=\"vp-admin-section-title email-add-section-title\">Message</h5>" +
            "<p class=\"vp-admin-section-description email-add-section-description\">Create the delivery envelope and body for the queued email.</p></div></div>");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "email-add-message-header");
        // Each field passes a setter lambda and a ValueExpression over the same property, so edits
        // write straight into _model and validation messages find the field.
        RenderTextField(builder, 12, "email-add-field email-add-field-medium", "From address", "From", true,
            "Sender email address used for this queued message.",
            _model.From, value => _model.From = value, () => _model.From, true);
        RenderTextField(builder, 13, "email-add-field email-add-field-medium", "Display name", "FromName", false,
            "Optional sender name shown by most email clients.",
            _model.FromName, value => _model.FromName = value, () => _model.FromName, false);
        RenderTextField(builder, 14, "email-add-field email-add-field-wide", "To", "To", true,
            "Use semicolons to separate multiple addresses.",
            _model.To, value => _model.To = value, () => _model.To, true);
        RenderTextField(builder, 15, "email-add-field email-add-field-medium", "Cc", "CC", false,
            "Optional visible copy recipients. Use semicolons for multiple addresses.",
            _model.CC, value => _model.CC = value, () => _model.CC, false);
        RenderTextField(builder, 16, "email-add-field email-add-field-medium", "Bcc", "Bcc", false,
            "Optional hidden copy recipients. Use semicolons for multiple addresses.",
            _model.Bcc, value => _model.Bcc = value, () => _model.Bcc, false);
        RenderTextField(builder, 17, "email-add-field email-add-field-wide", "Subject line", "Subject", true,
            null,
            _model.Subject, value => _model.Subject = value, () => _model.Subject, true);
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "email-add-body-area");
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "email-add-body-header");
        builder.OpenElement(22, "div");
        RenderLabel(builder, 23, "Message body", "Body", true);
        builder.AddMarkupContent(24, "<div class=\"text-muted small\">HTML content rendered by the configured editor.</div>");
        builder.CloseElement();
        builder.CloseElement();

        // The HTML editor binds two-way to Body; its ValueExpression lets the validation message
        // below match errors on that property.
        builder.OpenComponent<RadzenHtmlEditor>(25);
        builder.AddComponentParameter(26, "Style", "height: 540px;");
        builder.AddComponentParameter(27, "Value", _model.Body);
        builder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Body = value));
        builder.AddComponentParameter(29, "ValueExpression", (Expression<Func<string>>)(() => _model.Body));
        builder.CloseComponent();
        RenderValidationMessage(builder, 30, () => _model.Body);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(31, "aside");
        builder.AddAttribute(32, "class", "email-add-context");

        builder.OpenElement(33, "section");
        builder.AddAttribute(34, "class", "vp-admin-surface email-add-surface email-add-context-panel");
        builder.AddMarkupContent(35,
            "<div class=\"email-add-context-head\"><div class=\"email-add-context-icon\"><i class=\"ti ti-list-check\" aria-hidden=\"true\"></i></div>" +
            "<div><h5 class=\"vp-admin-section-title email-add-section-title\">Queue Context</h5>" +
            "<p class=\"vp-admin-section-description email-add-section-description\">Confirm the queue target and attach files before saving.</p></div></div>");

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "email-add-context-list");
        builder.AddAttribute(38, "aria-label", "New email queue details");
        // Shows a dash when initialization stopped before a tenant id was captured.
        RenderContextItem(builder, 39, "Tenant", _activeTenantId ?? "-");
        // Reflects only the tenant flag, so a missing user still shows as ready here while saving
        // stays disabled.
        RenderContextItem(builder, 40, "Queue state", _tenantIsMissing ? "Tenant required" : "Ready to add");
        builder.CloseElement();

        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "email-add-side-section");

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "vp-admin-section-head email-add-side-section-head");
        builder.OpenElement(45, "div");
        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "vp-admin-label-row email-add-label-row");
        RenderLabel(builder, 48, "New attachments", "File", false);
        builder.AddMarkupContent(49, HelpIcon("Files are saved with this queued email."));
        builder.CloseElement();
        builder.AddMarkupContent(50, "<div class=\"text-muted small\">Optional files to include with the message.</div>");
        builder.CloseElement();

        builder.OpenElement(51, "span");
        builder.AddAttribute(52, "class", "email-add-upload-count");
        // Shows the count of files kept from the last valid selection; an over-limit selection
        // shows "No files".
        if (_selectedFiles.Any())
        {
            builder.AddContent(53, _selectedFiles.Count);
            builder.AddMarkupContent(54, "<span>selected</span>");
        }
        else
        {
            builder.AddMarkupContent(55, "<span>No files</span>");
        }
        builder.CloseElement();
        builder.CloseElement();

        // Its Id matches the "File" label target. The handler replaces _selectedFiles on each
        // change.
        builder.OpenComponent<VPFileInput>(56);
        builder.AddComponentParameter(57, "Id", "File");
        builder.AddComponentParameter(58, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnFilesSelected));
        builder.AddComponentParameter(59, "Disabled", !CanSave);
        builder.AddComponentParameter(60, "Multiple", true);
        builder.CloseComponent();

        if (_selectedFiles.Any())
        {
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "email-add-file-list");
            // Chips have no key, so a new selection re-renders them by position.
            foreach (var file in _selectedFiles)
            {
                builder.OpenElement(63, "span");
                builder.AddAttribute(64, "class", "email-add-file-chip");
                builder.AddMarkupContent(65, "<i class=\"ti ti-paperclip\" aria-hidden=\"true\"></i>\n");
                builder.OpenElement(66, "span");
                builder.AddContent(67, file.Name);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(68, "div");
        builder.AddAttribute(69, "class", "vp-admin-actions email-add-actions");
        builder.AddMarkupContent(70,
            "<div class=\"vp-admin-actions-copy email-add-actions-copy\"><div class=\"vp-admin-actions-title email-add-actions-title\">Add to queue</div>" +
            "<div class=\"text-muted small\">The message is saved to the active tenant's email queue.</div></div>");

        builder.OpenElement(71, "div");
        builder.AddAttribute(72, "class", "vp-admin-actions-buttons email-add-actions-buttons");
        builder.AddMarkupContent(73, "<a href=\"" + EmailListUrl + "\" class=\"btn btn-light\">Back</a>\n");

        builder.OpenComponent<VPButton>(74);
        builder.AddComponentParameter(75, "Text", "Save Email");
        builder.AddComponentParameter(76, "Icon", "device-floppy");
        builder.AddComponentParameter(77, "Class", "btn-success");
        builder.AddComponentParameter(78, "ButtonType", "Submit");
        // Disabled whenever tenant or user is missing. IsBusy follows _isSaving during Save.
        builder.AddComponentParameter(79, "Disabled", !CanSave);
        builder.AddComponentParameter(80, "IsBusy", _isSaving);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Wraps one labelled text box in a region at the given sequence, so the fixed numbers 0 to 13
    /// inside stay unique across calls. Label, box and optional validation message all target the
    /// same name and expression.
    /// </summary>
    private void RenderTextField(
        RenderTreeBuilder builder,
        int sequence,
        string fieldClass,
        string label,
        string name,
        bool required,
        string? help,
        string? value,
        Action<string> setValue,
        Expression<Func<string>> valueExpression,
        bool showValidation)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", fieldClass);

        // Fields with help text get a label row with an info icon. Subject passes null and gets
        // the bare label at sequence 6 instead.
        if (help != null)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "vp-admin-label-row email-add-label-row");
            RenderLabel(builder, 4, label, name, required);
            builder.AddMarkupContent(5, HelpIcon(help));
            builder.CloseElement();
        }
        else
        {
            RenderLabel(builder, 6, label, name, required);
        }

        builder.OpenComponent<VPTextBox>(7);
        builder.AddComponentParameter(8, "Name", name);
        builder.AddComponentParameter(9, "Style", "width: 100%;");
        builder.AddComponentParameter(10, "Value", value);
        builder.AddComponentParameter(11, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(12, "ValueExpression", valueExpression);
        builder.CloseComponent();

        // Only From, To and Subject pass true here, so FromName, CC and Bcc never show per-field
        // messages.
        if (showValidation)
        {
            RenderValidationMessage(builder, 13, valueExpression);
        }

        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds the Required parameter only when true; otherwise the label keeps VPLabel's own default.
    /// </summary>
    private static void RenderLabel(RenderTreeBuilder builder, int sequence, string text, string component, bool required)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<VPLabel>(0);
        builder.AddComponentParameter(1, "Text", text);
        builder.AddComponentParameter(2, "Component", component);
        if (required)
        {
            builder.AddComponentParameter(3, "Required", true);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Shows validation messages for the string property named by the expression, in its own region
    /// so callers only supply the outer sequence.
    /// </summary>
    private static void RenderValidationMessage(RenderTreeBuilder builder, int sequence, Expression<Func<string>> field)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<ValidationMessage<string>>(0);
        builder.AddComponentParameter(1, "For", field);
        builder.AddComponentParameter(2, "class", "text-danger small");
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders one label and value pair in the queue-context list, inside a region at the caller's
    /// sequence.
    /// </summary>
    private static void RenderContextItem(RenderTreeBuilder builder, int sequence, string label, string value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "email-add-context-item");
        builder.OpenElement(2, "span");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenElement(4, "strong");
        builder.AddContent(5, value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// The text is interpolated as-is into both the title and the aria-label attributes. Every
    /// caller passes a constant string.
    /// </summary>
    private static string HelpIcon(string text) =>
        $"<i class=\"ti ti-info-circle vp-admin-help email-add-help\" title=\"{text}\" aria-label=\"{text}\"></i>";
}
