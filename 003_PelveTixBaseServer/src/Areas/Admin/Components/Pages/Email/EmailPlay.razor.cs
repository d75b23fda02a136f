/*
 * Renders an admin page that loads an EmailPlayViewModel for the current tenant and user and sends
 * one test email through a chosen delivery mode. OnParametersSetAsync resolves the mode from the
 * route segment or the query string, falling back to EmailSettings, and asks EmailWebAppService to
 * build the model. The mode links navigate back to this route, which triggers a rebuild.
 * BuildRenderTree draws a missing-tenant warning, a progress bar, or the result alerts plus an
 * EditForm whose compose and delivery panels bind directly to _model. On valid submit, RunPlay
 * copies the selected files into memory and replaces _model with the model the service returns,
 * whose Errors and Message drive the alerts.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;
using System.Security.Claims;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Email;

/// <summary>
/// Standard PelveTix page implementation for testing one live email dispatcher directly.
/// </summary>
[Authorize(Policy = "PelveTix_Base_Policy_EmailQueueManage")]
[StreamRendering(true)]
[Layout(typeof(PelveTix.Base.Server.Areas.Admin.Components.Layout.MainAdminLayout))]
[Route("/admin/blazor/email/play")]
[Route("/admin/blazor/email/play/{Mode:int}")]
public class EmailPlay : PelveTixAdminPageBase
{
    /// <summary>
    /// Upper bound in bytes passed to OpenReadStream for each attachment: 26,214,400 = 25 × 1024 ×
    /// 1024. A larger file makes the read throw, and RunPlay turns that exception into an error
    /// line.
    /// </summary>
    private const long MaxAttachmentSize = 26214400;

    /// <summary>
    /// View model bound by every input on the page. It is null until BuildModel succeeds and stays
    /// null while the tenant is missing. RunPlay swaps it for the instance the service returns, and
    /// the render lambdas read the field on each render, so they always see the current instance.
    /// </summary>
    private EmailPlayViewModel? _model;
    /// <summary>
    /// Mode currently loaded. OnParametersSetAsync compares it to decide whether to rebuild, and it
    /// decides which mode link is highlighted. It can differ from _model.EmailMode, which decides
    /// which provider fields are drawn.
    /// </summary>
    private EmailModeType _selectedMode;
    /// <summary>
    /// True while RunPlay awaits the send; it blocks a second submit and feeds the button's IsBusy
    /// state.
    /// </summary>
    private bool _isSending;
    /// <summary>
    /// Set by BuildModel when the tenant context is uninitialized or has a blank TenantId. It makes
    /// the page show a warning instead of the form and makes CanPlay false.
    /// </summary>
    private bool _tenantIsMissing;

    [Inject]
    protected EmailWebAppService EmailWebAppService { get; set; } = default!;

    /// <summary>
    /// Supplies the configured default mode, used when neither the route nor the query gives a
    /// usable one.
    /// </summary>
    [Inject]
    protected EmailSettings EmailSettings { get; set; } = default!;

    [Inject]
    protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

    [Inject]
    protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    /// <summary>
    /// Route segment from /admin/blazor/email/play/{Mode:int}; when present it wins over the query
    /// value.
    /// </summary>
    [Parameter]
    public int? Mode { get; set; }

    /// <summary>
    /// Alternate source for the mode, read from the emailModeType query key; used only when the
    /// route segment is absent.
    /// </summary>
    [SupplyParameterFromQuery(Name = "emailModeType")]
    public int? EmailModeTypeQuery { get; set; }

    /// <summary>
    /// Files chosen in the file input, held as browser file references until RunPlay reads them;
    /// reset whenever the model is rebuilt.
    /// </summary>
    private List<IBrowserFile> _selectedFiles = new();
    /// <summary>
    /// True only when a tenant is present and the model has loaded; guards file selection, submit
    /// and the disabled state of the file input and button.
    /// </summary>
    private bool CanPlay => !_tenantIsMissing && _model is not null;

    /// <summary>
    /// Blazor calls this on first load and again whenever route or query parameters change on the
    /// same component instance. The model is rebuilt only on first load or when the resolved mode
    /// changes, so a repeat call with the same mode keeps typed input. A mode change discards the
    /// old model and the file selection. While the tenant is missing, _model stays null, so each
    /// later parameter update tries BuildModel again.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        var selectedMode = ResolveEmailMode();

        if (_model is null || selectedMode != _selectedMode)
        {
            _selectedMode = selectedMode;
            _model = await BuildModel(selectedMode);
            _selectedFiles = new List<IBrowserFile>();
        }
    }

    /// <summary>
    /// Returns null and raises _tenantIsMissing when there is no usable tenant. Otherwise it asks
    /// EmailWebAppService for a model scoped to the tenant, the current user and the given mode.
    /// </summary>
    private async Task<EmailPlayViewModel?> BuildModel(EmailModeType emailMode)
    {
        // Cleared first so that a retry after a tenant becomes available removes the warning.
        _tenantIsMissing = false;

        if (!CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
        {
            _tenantIsMissing = true;
            return null;
        }

        var authenticationState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        // A missing authentication state falls back to an empty ClaimsPrincipal, so the service
        // always receives a non-null user.
        var user = authenticationState?.User ?? new ClaimsPrincipal();

        var model = await EmailWebAppService.BuildPlayModelAsync(
            CurrentTenantContext.TenantId,
            user,
            emailMode);

        // When the service leaves Body empty, the editor's HTML content seeds it so the HTML
        // editor opens with that text. If WysiwygEditor is null, Body becomes null.
        if (string.IsNullOrEmpty(model.Body))
        {
            model.Body = model.WysiwygEditor?.HtmlContent;
        }

        return model;
    }

    /// <summary>
    /// Takes Mode first, then EmailModeTypeQuery, and accepts the value only if it is a defined
    /// EmailModeType member other than Unknown. For example, with no route segment and a query
    /// integer that is not a defined member, it falls through to EmailSettings.EmailMode. A value
    /// equal to Unknown falls through the same way.
    /// </summary>
    private EmailModeType ResolveEmailMode()
    {
        var rawMode = Mode ?? EmailModeTypeQuery;

        if (rawMode.HasValue &&
            Enum.IsDefined(typeof(EmailModeType), rawMode.Value))
        {
            var selectedMode = (EmailModeType)rawMode.Value;

            if (selectedMode != EmailModeType.Unknown)
            {
                return selectedMode;
            }
        }

        return EmailSettings.EmailMode;
    }

    /// <summary>
    /// Handles the file input's change event. A selection of more than 10 files is rejected as a
    /// whole: the list is emptied and an error is added to the model. That error stays visible
    /// until the next RunPlay clears Errors.
    /// </summary>
    private void OnFilesSelected(InputFileChangeEventArgs args)
    {
        if (!CanPlay)
        {
            return;
        }

        // Checked before GetMultipleFiles because that call throws when the browser reports more
        // files than maximumFileCount.
        if (args.FileCount > 10)
        {
            _selectedFiles = [];
            _model!.Errors.Add("Select no more than 10 files.");
            return;
        }

        // Replaces the previous selection rather than adding to it; ToList keeps the references
        // for BuildAttachments and the file chips.
        _selectedFiles = args.GetMultipleFiles(maximumFileCount: 10).ToList();
    }

    /// <summary>
    /// Runs as the EditForm's OnValidSubmit handler, so data annotation validation has already
    /// passed. The guard repeats the tenant test because the context is read live rather than from
    /// the model. _isSending drops a second submit that arrives while the first is still awaiting.
    /// </summary>
    private async Task RunPlay()
    {
        if (_isSending ||
            !CanPlay ||
            !CurrentTenantContext.IsInitialized ||
            string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
        {
            return;
        }

        // Set before the first await. Blazor re-renders when an event handler first yields, so the
        // button shows as busy during the send.
        _isSending = true;
        // Previous results are cleared so the alerts reflect only this attempt.
        _model!.Errors.Clear();
        _model.Message = null;

        try
        {
            var attachments = await BuildAttachments();

            // The returned model replaces the current one, so its Errors and Message decide
            // whether the danger or the success alert appears after the send.
            _model = await EmailWebAppService.RunPlayAsync(
                _model,
                attachments);
        }
        catch (Exception exception)
        {
            // Any exception from reading files or from the service becomes an error line. It lands
            // on the model that was current before the call, because the assignment above never
            // completed.
            _model!.Errors.Add(exception.Message);
        }
        finally
        {
            // Reset in finally so that a failure never leaves the button stuck in its busy state.
            _isSending = false;
        }
    }

    /// <summary>
    /// Copies every selected browser file into its own MemoryStream, so the attachment bytes are
    /// read before the service call. An empty selection yields an empty list.
    /// </summary>
    private async Task<List<PelveTix.Shared.Core.Models.Email.EmailAttachmentModel>> BuildAttachments()
    {
        var attachments = new List<PelveTix.Shared.Core.Models.Email.EmailAttachmentModel>();

        foreach (var file in _selectedFiles)
        {
            var stream = new MemoryStream();

            // OpenReadStream enforces MaxAttachmentSize. The browser stream is disposed at the end
            // of each iteration by await using, while the MemoryStream is handed on inside the
            // attachment model.
            await using var browserStream = file.OpenReadStream(MaxAttachmentSize);
            await browserStream.CopyToAsync(stream);
            // The copy leaves the position at the end of the stream. Rewinding means a consumer
            // reading from the current position gets the whole file instead of zero bytes.
            stream.Seek(0, SeekOrigin.Begin);

            attachments.Add(new PelveTix.Shared.Core.Models.Email.EmailAttachmentModel
            {
                Stream = stream,
                FileName = file.Name
            });
        }

        return attachments;
    }

    /// <summary>
    /// Only the active mode's link gets the primary style; the others get the light one.
    /// </summary>
    private string GetModeButtonClass(EmailModeType emailMode)
    {
        return emailMode == _selectedMode
            ? "btn btn-primary btn-sm"
            : "btn btn-light btn-sm";
    }

    /// <summary>
    /// Chooses one of three states: a warning when the tenant is missing, a progress bar while the
    /// model is not yet loaded, and otherwise the result alerts and the form. _model is null until
    /// the first BuildModel returns, so the progress bar covers that wait.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Direct email test")));
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "container-fluid vp-admin-page email-play-page");
        builder.AddMarkupContent(7,
            "<div class=\"page-title-head vp-admin-page-title email-play-page-title d-flex align-items-center gap-2 mb-3\">" +
            "<div class=\"flex-grow-1\"><h4 class=\"page-main-title mb-0\">Direct Email Test</h4>" +
            "<div class=\"text-muted small\">Compose and send a one-off test email using the selected delivery method. The message is not added to the queue.</div></div>" +
            "<a href=\"/admin/blazor/email/list\" class=\"btn btn-light btn-sm\"><i class=\"ti ti-arrow-left me-1\" aria-hidden=\"true\"></i> Back</a></div>");

        if (_tenantIsMissing)
        {
            builder.OpenComponent<VPAlert>(8);
            builder.AddComponentParameter(9, "AlertStyle", VPAlertStyle.Warning);
            builder.AddComponentParameter(10, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(11, "AllowClose", false);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)(alert =>
                alert.AddContent(13, "Active tenant is missing. Select a tenant before sending a test email.")));
            builder.CloseComponent();
        }
        else if (_model is null)
        {
            builder.OpenComponent<VPProgressBar>(14);
            builder.CloseComponent();
        }
        else
        {
            // Errors take priority. When any exist, the danger alert also shows Message above
            // them, and the success alert is skipped.
            if (_model.Errors.Any())
            {
                builder.OpenComponent<VPAlert>(15);
                builder.AddComponentParameter(16, "AlertStyle", VPAlertStyle.Danger);
                builder.AddComponentParameter(17, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(18, "AllowClose", false);
                builder.AddAttribute(19, "ChildContent", (RenderFragment)(alert =>
                {
                    if (!string.IsNullOrEmpty(_model.Message))
                    {
                        alert.OpenElement(20, "div");
                        alert.AddContent(22, _model.Message);
                        alert.CloseElement();
                    }

                    foreach (var error in _model.Errors)
                    {
                        alert.OpenElement(23, "div");
                        alert.AddContent(25, error);
                        alert.CloseElement();
                    }
                }));
                builder.CloseComponent();
            }
            else if (!string.IsNullOrEmpty(_model.Message))
            {
                // The success alert appears only when there are no errors. Closing it clears
                // Message, so it stays hidden on later renders.
                builder.OpenComponent<VPAlert>(26);
                builder.AddComponentParameter(27, "AlertStyle", VPAlertStyle.Success);
                builder.AddComponentParameter(28, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(29, "AllowClose", true);
                builder.AddComponentParameter(30, "Close", EventCallback.Factory.Create(this, () => { _model.Message = null; }));
                builder.AddAttribute(31, "ChildContent", (RenderFragment)(alert => alert.AddContent(32, _model.Message)));
                builder.CloseComponent();
            }

            // The form binds to the current _model. OnValidSubmit calls RunPlay only after
            // DataAnnotationsValidator reports no errors, and the submit button drawn in
            // RenderForm triggers it.
            builder.OpenComponent<EditForm>(33);
            builder.AddComponentParameter(34, "Model", _model);
            builder.AddComponentParameter(35, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, RunPlay));
            // The EditContext argument is ignored; the form body is always drawn by RenderForm
            // from this component's fields.
            builder.AddAttribute(36, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder => RenderForm(formBuilder)));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Lays out the validator, the compose and delivery panels, then the action bar. Sequence
    /// numbers run upward across RenderCompose (42–236) and RenderDelivery (238–483), so the action
    /// bar starts at 485. New elements need numbers not already used in this range, to keep render
    /// diffing stable.
    /// </summary>
    private void RenderForm(RenderTreeBuilder builder)
    {
        // Validates the model's data annotations on submit and supplies the messages shown by the
        // ValidationMessage components from AddValidationMessage.
        builder.OpenComponent<DataAnnotationsValidator>(37);
        builder.CloseComponent();

        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "email-play-workbench");
        RenderCompose(builder);
        RenderDelivery(builder);
        builder.CloseElement();

        builder.OpenElement(485, "div");
        builder.AddAttribute(486, "class", "vp-admin-actions email-play-actions");
        builder.AddMarkupContent(488,
            "<div class=\"vp-admin-actions-copy email-play-actions-copy\">" +
            "<div class=\"vp-admin-actions-title email-play-actions-title\">Send test email</div>" +
            "<div class=\"text-muted small\">The message is sent immediately with the selected delivery method.</div></div>");
        builder.OpenElement(489, "div");
        builder.AddAttribute(490, "class", "vp-admin-actions-buttons email-play-actions-buttons");
        builder.AddMarkupContent(492, "<a href=\"/admin/blazor/email/list\" class=\"btn btn-light\">Back</a>");
        builder.OpenComponent<VPButton>(493);
        builder.AddComponentParameter(494, "Text", "Send Test Email");
        builder.AddComponentParameter(495, "Icon", "send");
        builder.AddComponentParameter(496, "Class", "btn-primary");
        // The Submit button type makes this button submit the EditForm, which reaches RunPlay only
        // after validation passes.
        builder.AddComponentParameter(497, "ButtonType", "Submit");
        // Disabled when nothing can be sent; IsBusy follows _isSending during the send.
        builder.AddComponentParameter(498, "Disabled", !CanPlay);
        builder.AddComponentParameter(499, "IsBusy", _isSending);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Draws the message panel: sender fields, recipients, subject, HTML body and attachments, each
    /// bound to the matching _model property through AddTextBox or a directly built component.
    /// </summary>
    private void RenderCompose(RenderTreeBuilder builder)
    {
        builder.OpenElement(42, "main");
        builder.AddAttribute(43, "class", "email-play-compose");
        builder.OpenElement(45, "section");
        builder.AddAttribute(46, "class", "vp-admin-surface email-play-surface email-play-compose-panel");
        builder.AddMarkupContent(48,
            "<div class=\"email-play-compose-head\"><div class=\"email-play-compose-icon\"><i class=\"ti ti-mail-forward\" aria-hidden=\"true\"></i></div>" +
            "<div><h5 class=\"vp-admin-section-title email-play-section-title\">Message</h5>" +
            "<p class=\"vp-admin-section-description email-play-section-description\">Compose the content and recipients for the direct test email.</p></div></div>");

        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "email-play-message-header");

        // The From and display name fields are omitted in MicrosoftGraph mode, whose delivery
        // panel collects ExternalFromUserId instead.
        if (_model!.EmailMode != EmailModeType.MicrosoftGraph)
        {
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "email-play-field email-play-field-medium");
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "vp-admin-label-row email-play-label-row");
            AddLabel(builder, 58, "From address", "From", required: true);
            AddHelp(builder, 62, "Sender email address used for this test message.");
            builder.CloseElement();
            AddTextBox(builder, 64, "From", _model.From, value => _model.From = value, () => _model.From);
            AddValidationMessage(builder, 71, () => _model.From);
            builder.CloseElement();

            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "email-play-field email-play-field-medium");
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "vp-admin-label-row email-play-label-row");
            AddLabel(builder, 80, "Display name", "FromName");
            AddHelp(builder, 83, "Optional sender name shown by most email clients.");
            builder.CloseElement();
            AddTextBox(builder, 85, "FromName", _model.FromName, value => _model.FromName = value, () => _model.FromName);
            builder.CloseElement();
        }

        builder.OpenElement(91, "div");
        builder.AddAttribute(92, "class", "email-play-field email-play-field-wide");
        builder.OpenElement(94, "div");
        builder.AddAttribute(95, "class", "vp-admin-label-row email-play-label-row");
        AddLabel(builder, 97, "To", "To", required: true);
        AddHelp(builder, 101, "Use semicolons to separate multiple addresses.");
        builder.CloseElement();
        // To, Subject, Body and From (when drawn) get inline validation messages; Cc, Bcc and the
        // display name do not.
        AddTextBox(builder, 103, "To", _model.To, value => _model.To = value, () => _model.To);
        AddValidationMessage(builder, 110, () => _model.To);
        builder.CloseElement();

        builder.OpenElement(114, "div");
        builder.AddAttribute(115, "class", "email-play-field email-play-field-medium");
        builder.OpenElement(117, "div");
        builder.AddAttribute(118, "class", "vp-admin-label-row email-play-label-row");
        AddLabel(builder, 120, "Cc", "CC");
        AddHelp(builder, 123, "Optional visible copy recipients. Use semicolons for multiple addresses.");
        builder.CloseElement();
        AddTextBox(builder, 125, "CC", _model.CC, value => _model.CC = value, () => _model.CC);
        builder.CloseElement();

        builder.OpenElement(132, "div");
        builder.AddAttribute(133, "class", "email-play-field email-play-field-medium");
        builder.OpenElement(135, "div");
        builder.AddAttribute(136, "class", "vp-admin-label-row email-play-label-row");
        AddLabel(builder, 138, "Bcc", "Bcc");
        AddHelp(builder, 141, "Optional hidden copy recipients. Use semicolons for multiple addresses.");
        builder.CloseElement();
        AddTextBox(builder, 143, "Bcc", _model.Bcc, value => _model.Bcc = value, () => _model.Bcc);
        builder.CloseElement();

        builder.OpenElement(150, "div");
        builder.AddAttribute(151, "class", "email-play-field email-play-field-wide");
        AddLabel(builder, 153, "Subject line", "Subject", required: true);
        AddTextBox(builder, 158, "Subject", _model.Subject, value => _model.Subject = value, () => _model.Subject);
        AddValidationMessage(builder, 165, () => _model.Subject);
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(169, "div");
        builder.AddAttribute(170, "class", "email-play-body-area");
        builder.OpenElement(172, "div");
        builder.AddAttribute(173, "class", "email-play-body-header");
        builder.OpenElement(175, "div");
        AddLabel(builder, 177, "Message body", "Body", required: true);
        builder.AddMarkupContent(182, "<div class=\"text-muted small\">HTML content rendered by the configured editor.</div>");
        builder.CloseElement();
        builder.CloseElement();
        // The HTML editor binds Body with Value, ValueChanged and ValueExpression, the same
        // three-part binding AddTextBox builds, so validation can locate the Body field.
        builder.OpenComponent<RadzenHtmlEditor>(184);
        builder.AddComponentParameter(185, "Style", "height: 520px;");
        builder.AddComponentParameter(186, "Value", _model.Body);
        builder.AddComponentParameter(187, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Body = value));
        builder.AddComponentParameter(188, "ValueExpression", (Expression<Func<string>>)(() => _model.Body));
        builder.CloseComponent();
        AddValidationMessage(builder, 190, () => _model.Body);
        builder.CloseElement();

        builder.OpenElement(194, "div");
        builder.AddAttribute(195, "class", "email-play-attachments");
        builder.OpenElement(197, "div");
        builder.AddAttribute(198, "class", "email-play-attachments-head");
        builder.OpenElement(200, "div");
        builder.OpenElement(202, "div");
        builder.AddAttribute(203, "class", "vp-admin-label-row email-play-label-row");
        AddLabel(builder, 205, "Attachments", "File");
        AddHelp(builder, 208, "Files are included only in this direct test send.");
        builder.CloseElement();
        builder.AddMarkupContent(210, "<div class=\"text-muted small\">Optional files to include with the message.</div>");
        builder.CloseElement();
        builder.OpenElement(212, "span");
        builder.AddAttribute(213, "class", "email-play-upload-count");
        // Shows the number of entries in _selectedFiles, or "No files" when the list is empty.
        if (_selectedFiles.Any())
        {
            builder.AddContent(215, _selectedFiles.Count);
            builder.AddMarkupContent(216, "<span>selected</span>");
        }
        else
        {
            builder.AddMarkupContent(217, "<span>No files</span>");
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(219, "div");
        builder.AddAttribute(220, "class", "email-play-upload-row");
        builder.OpenComponent<VPFileInput>(222);
        builder.AddComponentParameter(223, "Id", "File");
        // OnChange routes to OnFilesSelected, which replaces the whole selection each time.
        builder.AddComponentParameter(224, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnFilesSelected));
        builder.AddComponentParameter(225, "Disabled", !CanPlay);
        builder.AddComponentParameter(226, "Multiple", true);
        builder.CloseComponent();
        builder.CloseElement();

        if (_selectedFiles.Any())
        {
            builder.OpenElement(227, "div");
            builder.AddAttribute(228, "class", "email-play-file-list");
            // One chip per selected file. Every chip reuses the same sequence numbers, which
            // Blazor accepts inside a loop, matching chips by position.
            foreach (var file in _selectedFiles)
            {
                builder.OpenElement(230, "span");
                builder.AddAttribute(231, "class", "email-play-file-chip");
                builder.AddMarkupContent(233, "<i class=\"ti ti-paperclip\" aria-hidden=\"true\"></i>");
                builder.OpenElement(234, "span");
                builder.AddContent(236, file.Name);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Draws the delivery panel: the four mode links and the provider settings for
    /// _model.EmailMode. At most one of the Smtp, AwsSes, MicrosoftGraph and Log blocks renders,
    /// because each tests a single mode value. Any other mode shows only the header.
    /// </summary>
    private void RenderDelivery(RenderTreeBuilder builder)
    {
        builder.OpenElement(238, "aside");
        builder.AddAttribute(239, "class", "email-play-delivery");
        builder.OpenElement(241, "section");
        builder.AddAttribute(242, "class", "vp-admin-surface email-play-surface email-play-delivery-panel");
        builder.AddMarkupContent(244,
            "<div class=\"email-play-delivery-head\"><div class=\"email-play-delivery-icon\"><i class=\"ti ti-route\" aria-hidden=\"true\"></i></div>" +
            "<div><h5 class=\"vp-admin-section-title email-play-section-title\">Delivery</h5>" +
            "<p class=\"vp-admin-section-description email-play-section-description\">Choose how this test email is sent and review the provider settings.</p></div></div>");

        builder.OpenElement(245, "div");
        builder.AddAttribute(246, "class", "email-play-method-panel");
        builder.AddMarkupContent(248,
            "<div class=\"vp-admin-label-row email-play-label-row\"><span class=\"email-play-delivery-label\">Delivery method</span>" +
            "<i class=\"ti ti-info-circle vp-admin-help email-play-help\" title=\"Changing method reloads this page with settings for the selected dispatcher.\" aria-label=\"Changing method reloads this page with settings for the selected dispatcher.\"></i></div>");
        builder.OpenElement(249, "div");
        builder.AddAttribute(250, "class", "email-play-methods");
        builder.AddAttribute(251, "role", "toolbar");
        builder.AddAttribute(252, "aria-label", "Email delivery method");
        // Each link navigates to the route with a mode number, which ResolveEmailMode casts to
        // EmailModeType. The number in the href must equal the option's enum value for the
        // highlighted link to match the page it opens.
        AddModeOption(builder, 254, EmailModeType.AwsSes, "/admin/blazor/email/play/2", "ti ti-cloud-upload", "AWS SES", "Amazon Simple Email Service");
        AddModeOption(builder, 263, EmailModeType.Smtp, "/admin/blazor/email/play/1", "ti ti-server", "SMTP", "Server, port and credentials");
        AddModeOption(builder, 272, EmailModeType.Log, "/admin/blazor/email/play/3", "ti ti-file-text", "Log only", "Validate without delivery");
        AddModeOption(builder, 281, EmailModeType.MicrosoftGraph, "/admin/blazor/email/play/4", "ti ti-brand-windows", "Microsoft Graph", "Microsoft Graph API");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(290, "div");
        builder.AddAttribute(291, "class", "email-play-provider-panel");
        builder.OpenElement(293, "div");
        builder.AddAttribute(294, "class", "email-play-provider-head");
        builder.OpenElement(296, "div");
        builder.AddMarkupContent(298, "<span class=\"email-play-delivery-label\">Provider settings</span>");
        builder.OpenElement(299, "div");
        builder.AddAttribute(300, "class", "email-play-provider-mode");
        // Shows the mode the service set on the model, which may differ from _selectedMode.
        builder.AddContent(302, _model!.EmailMode);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(303, "<i class=\"ti ti-shield-check email-play-provider-icon\" aria-hidden=\"true\"></i>");
        builder.CloseElement();

        builder.OpenElement(305, "div");
        builder.AddAttribute(306, "class", "email-play-delivery-fields");

        // SMTP needs a host, a port, credentials and the SSL flag; the port uses a numeric input
        // bound to an int.
        if (_model.EmailMode == EmailModeType.Smtp)
        {
            builder.OpenElement(308, "div");
            builder.AddAttribute(309, "class", "email-play-field");
            AddLabel(builder, 311, "SMTP host", "Host");
            AddTextBox(builder, 315, "Host", _model.Host, value => _model.Host = value, () => _model.Host);
            builder.CloseElement();

            builder.OpenElement(322, "div");
            builder.AddAttribute(323, "class", "email-play-field email-play-field-short");
            AddLabel(builder, 325, "SMTP port", "Port");
            builder.OpenComponent<VPNumber<int>>(329);
            builder.AddComponentParameter(330, "Name", "Port");
            builder.AddComponentParameter(331, "Style", "width: 100%;");
            builder.AddComponentParameter(332, "Value", _model.Port);
            builder.AddComponentParameter(333, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _model.Port = value));
            builder.AddComponentParameter(334, "ValueExpression", (Expression<Func<int>>)(() => _model.Port));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(336, "div");
            builder.AddAttribute(337, "class", "email-play-field");
            AddLabel(builder, 339, "Username", "CredentialsUsername");
            AddTextBox(builder, 343, "CredentialsUsername", _model.CredentialsUsername, value => _model.CredentialsUsername = value, () => _model.CredentialsUsername);
            builder.CloseElement();

            builder.OpenElement(350, "div");
            builder.AddAttribute(351, "class", "email-play-field");
            AddLabel(builder, 353, "Password", "CredentialsPassword");
            // Passing "password" as the type masks the credential input.
            AddTextBox(builder, 357, "CredentialsPassword", _model.CredentialsPassword, value => _model.CredentialsPassword = value, () => _model.CredentialsPassword, "password");
            builder.CloseElement();

            builder.OpenComponent<RadzenStack>(365);
            builder.AddComponentParameter(366, "Orientation", Radzen.Orientation.Horizontal);
            builder.AddComponentParameter(367, "AlignItems", Radzen.AlignItems.Center);
            builder.AddComponentParameter(368, "Gap", "0.5rem");
            builder.AddAttribute(369, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<VPCheckbox>(370);
                stack.AddComponentParameter(371, "Name", "EnableSsl");
                stack.AddComponentParameter(372, "Value", _model.EnableSsl);
                stack.AddComponentParameter(373, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => _model.EnableSsl = value));
                stack.AddComponentParameter(374, "ValueExpression", (Expression<Func<bool>>)(() => _model.EnableSsl));
                stack.CloseComponent();
                AddLabel(stack, 376, "Use SSL", "EnableSsl", cssClass: "mb-0");
            }));
            builder.CloseComponent();
        }

        // AwsSes reuses CredentialsUsername and CredentialsPassword for the access key pair under
        // different labels. Because only one mode block renders, each of those names appears once
        // per page.
        if (_model.EmailMode == EmailModeType.AwsSes)
        {
            builder.OpenElement(380, "div");
            builder.AddAttribute(381, "class", "email-play-field");
            AddLabel(builder, 383, "AWS access key ID", "CredentialsUsername");
            AddTextBox(builder, 387, "CredentialsUsername", _model.CredentialsUsername, value => _model.CredentialsUsername = value, () => _model.CredentialsUsername);
            builder.CloseElement();

            builder.OpenElement(394, "div");
            builder.AddAttribute(395, "class", "email-play-field");
            AddLabel(builder, 397, "AWS secret access key", "CredentialsPassword");
            AddTextBox(builder, 401, "CredentialsPassword", _model.CredentialsPassword, value => _model.CredentialsPassword = value, () => _model.CredentialsPassword, "password");
            builder.CloseElement();

            builder.OpenElement(409, "div");
            builder.AddAttribute(410, "class", "email-play-field email-play-field-short");
            AddLabel(builder, 412, "Region", "RegionName");
            AddTextBox(builder, 416, "RegionName", _model.RegionName, value => _model.RegionName = value, () => _model.RegionName);
            builder.CloseElement();
        }

        // MicrosoftGraph reuses the same credential properties for the client ID and secret, and
        // adds the external tenant and sending user identifiers.
        if (_model.EmailMode == EmailModeType.MicrosoftGraph)
        {
            builder.OpenElement(422, "div");
            builder.AddAttribute(423, "class", "email-play-field");
            AddLabel(builder, 425, "Client ID", "CredentialsUsername");
            AddTextBox(builder, 429, "CredentialsUsername", _model.CredentialsUsername, value => _model.CredentialsUsername = value, () => _model.CredentialsUsername);
            builder.CloseElement();

            builder.OpenElement(436, "div");
            builder.AddAttribute(437, "class", "email-play-field");
            AddLabel(builder, 439, "Client secret", "CredentialsPassword");
            AddTextBox(builder, 443, "CredentialsPassword", _model.CredentialsPassword, value => _model.CredentialsPassword = value, () => _model.CredentialsPassword, "password");
            builder.CloseElement();

            builder.OpenElement(451, "div");
            builder.AddAttribute(452, "class", "email-play-field");
            AddLabel(builder, 454, "Tenant ID", "ExternalTenantId");
            AddTextBox(builder, 458, "ExternalTenantId", _model.ExternalTenantId, value => _model.ExternalTenantId = value, () => _model.ExternalTenantId);
            builder.CloseElement();

            builder.OpenElement(465, "div");
            builder.AddAttribute(466, "class", "email-play-field");
            AddLabel(builder, 468, "From user ID", "ExternalFromUserId");
            AddTextBox(builder, 472, "ExternalFromUserId", _model.ExternalFromUserId, value => _model.ExternalFromUserId = value, () => _model.ExternalFromUserId);
            builder.CloseElement();
        }

        // Log mode has no provider settings, only an explanatory note.
        if (_model.EmailMode == EmailModeType.Log)
        {
            builder.OpenComponent<VPAlert>(478);
            builder.AddComponentParameter(479, "AlertStyle", VPAlertStyle.Info);
            builder.AddComponentParameter(480, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(481, "AllowClose", false);
            builder.AddAttribute(482, "ChildContent", (RenderFragment)(alert =>
                alert.AddMarkupContent(483, "This delivery method writes the message to the log only.")));
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders one mode link inside its own region, so each call can reuse the inner sequence
    /// numbers 0–4. The caller spaces the outer numbers at 254, 263, 272 and 281.
    /// </summary>
    private void AddModeOption(RenderTreeBuilder builder, int sequence, EmailModeType emailMode, string href, string icon, string title, string description)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", href);
        builder.AddAttribute(2, "class", GetModeButtonClass(emailMode) + " email-play-method-option");
        // A null value makes Blazor omit aria-current, so only the selected link carries it.
        builder.AddAttribute(3, "aria-current", _selectedMode == emailMode ? "true" : null);
        // Icon, title and description are inserted into the raw markup exactly as given.
        builder.AddMarkupContent(4, $"<i class=\"{icon}\" aria-hidden=\"true\"></i><span>{title}</span><small>{description}</small>");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps a VPLabel in a region. Required and Class are added only when requested, so skipped
    /// sequence numbers 3 and 4 simply do not appear.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string text, string component, bool required = false, string? cssClass = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<VPLabel>(0);
        builder.AddComponentParameter(1, "Text", text);
        builder.AddComponentParameter(2, "Component", component);
        if (required)
        {
            builder.AddComponentParameter(3, "Required", true);
        }
        if (cssClass is not null)
        {
            builder.AddComponentParameter(4, "Class", cssClass);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits an info icon whose title and aria-label carry the same text, so the tooltip and screen
    /// readers give the same help. It adds a single markup frame at the caller's sequence, so no
    /// region is needed.
    /// </summary>
    private static void AddHelp(RenderTreeBuilder builder, int sequence, string text)
    {
        builder.AddMarkupContent(sequence,
            $"<i class=\"ti ti-info-circle vp-admin-help email-play-help\" title=\"{text}\" aria-label=\"{text}\"></i>");
    }

    /// <summary>
    /// Builds a VPTextBox with the standard Blazor binding triple. Value carries the current text,
    /// and ValueChanged wraps the setter in an EventCallback on this component, so the page
    /// re-renders after each change. ValueExpression identifies the model field for EditForm
    /// validation. Type is set only when given.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string name, string? value, Action<string> setValue, Expression<Func<string>> valueExpression, string? type = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<VPTextBox>(0);
        builder.AddComponentParameter(1, "Name", name);
        if (type is not null)
        {
            builder.AddComponentParameter(2, "Type", type);
        }
        builder.AddComponentParameter(3, "Style", "width: 100%;");
        builder.AddComponentParameter(4, "Value", value);
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(6, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Shows the EditContext messages for one string field of _model, styled text-danger small.
    /// Only fields whose expression is passed here display their errors inline.
    /// </summary>
    private static void AddValidationMessage(RenderTreeBuilder builder, int sequence, Expression<Func<string>> forField)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<ValidationMessage<string>>(0);
        builder.AddComponentParameter(1, "For", forField);
        builder.AddAttribute(2, "class", "text-danger small");
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
