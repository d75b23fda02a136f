/*
 * Serves an admin Blazor page that shows the email queue for the current tenant. It has five
 * status counters, a chart of message creation over time, and a grid of queued messages with edit,
 * reset and delete actions per row. OnInitializedAsync reads the configured delivery mode and
 * calls LoadQueueItems, which fetches one view model for the tenant and copies it into fields.
 * Every computed display property checks HasCurrentTenant, so zeros, "-" or empty lists appear
 * whenever no tenant is set. The Run Queue, Reset Errors, row reset and row delete actions share
 * one pattern: set a busy marker, confirm where needed, read the tenant again, call the service,
 * set a success message and reload. The markup is built by hand in BuildRenderTree and its helper
 * methods.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.AppServices;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Email;

/// <summary>
/// Access needs the named authorization policy. StreamRendering lets the first render reach the
/// browser while OnInitializedAsync is still awaiting, so the grid's loading state can show.
/// </summary>
[Authorize(Policy = "PelveTix_Base_Policy_EmailQueueManage")]
[StreamRendering()]
[Layout(typeof(PelveTix.Base.Server.Areas.Admin.Components.Layout.MainAdminLayout))]
[Route("/admin/blazor/email/list")]
public class EmailQueueList : PelveTixAdminPageBase
{
    /// <summary>
    /// Target of the New Email link in the page header.
    /// </summary>
    private const string AddEmailUrl = "/admin/blazor/email/add";
    /// <summary>
    /// Target of the Mode Details link in the operations panel.
    /// </summary>
    private const string EmailModeUrl = "/admin/blazor/email/mode";
    /// <summary>
    /// Target of the Direct Test link, which the link title describes as sending without queueing.
    /// </summary>
    private const string EmailPlayUrl = "/admin/blazor/email/play";
    /// <summary>
    /// GetEditUrl appends the queue item id to this base to build each row's edit link.
    /// </summary>
    private const string EditEmailUrlBase = "/admin/blazor/email/edit";
    /// <summary>
    /// Shown in place of the tenant id, the trend range text or a blank mail mode when there is
    /// nothing to show.
    /// </summary>
    private const string EmptyDisplayText = "-";
    /// <summary>
    /// GetStatusCssClass puts this before the status-specific class on every status badge.
    /// </summary>
    private const string StatusBadgeCssClass = "email-queue-status-badge";
    /// <summary>
    /// Added as a bare attribute to the elements and markup this page emits, so that style rules
    /// scoped by the same attribute match them.
    /// </summary>
    private const string CssScope = "b-3mjq9vyng4";
    /// <summary>
    /// Page sizes offered by the grid. The default PageSize of 20 set in BuildQueueGrid is one of
    /// them.
    /// </summary>
    private readonly int[] _pageSizeOptions = [10, 20, 50, 100];

    [Inject]
    protected EmailWebAppService EmailWebAppService { get; set; } = default!;

    [Inject]
    protected EmailSendQueueAppService EmailSendQueueAppService { get; set; } = default!;

    /// <summary>
    /// Supplies the delivery mode shown in the operations panel and the retry count. The retry
    /// count is passed to both the queue fetch and the send job, and is shown as the retry limit.
    /// </summary>
    [Inject]
    protected EmailSettings EmailSettings { get; set; } = default!;

    /// <summary>
    /// Source of the active tenant. Both IsInitialized and a non-blank TenantId are required before
    /// any queue data is loaded or changed.
    /// </summary>
    [Inject]
    protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

    /// <summary>
    /// Opens the confirmation dialog used by every destructive or state-changing action.
    /// </summary>
    [Inject]
    protected VPDialogService VPDialogService { get; set; } = default!;

    /// <summary>
    /// Last view model loaded for the tenant. It is replaced as a whole on each load, on failure
    /// and by ClearQueue, and is never edited in place.
    /// </summary>
    private EmailWebAppService.EmailQueueListViewModel _queue = new();
    /// <summary>
    /// Copy of the view model's items, used as the grid's data through VisibleItems.
    /// </summary>
    private List<EmailQueueListModel> _items = [];
    /// <summary>
    /// Messages shown in the error alert. Each action start replaces the list with an empty one. A
    /// load then fills it from the view model, and a failure replaces it with the single exception
    /// message.
    /// </summary>
    private List<string> _errors = [];
    /// <summary>
    /// True while LoadQueueItems runs. It drives the grid loading indicator and the Refresh
    /// button's busy state.
    /// </summary>
    private bool _isLoading;
    /// <summary>
    /// Guard and busy flag for RunJob. Clicks that arrive while a run is in progress return at
    /// once.
    /// </summary>
    private bool _isRunningJob;
    /// <summary>
    /// Guard and busy flag for ResetAllErrors. It stays set while the confirmation dialog is open.
    /// </summary>
    private bool _isResettingErrors;
    /// <summary>
    /// Set as a side effect of every TryGetCurrentTenantId call and read by BuildAlerts to show the
    /// select-a-tenant warning.
    /// </summary>
    private bool _tenantIsMissing;
    private string? _successMessage;
    /// <summary>
    /// Id of the row whose reset or delete is in progress. IsItemBusy compares rows against it, and
    /// RunItemActionAsync clears it in its finally block.
    /// </summary>
    private string? _actionItemId;
    /// <summary>
    /// Id of the row last reset. OnRowRender highlights it until ClearUpdatedRowMarkerAsync clears
    /// it after a delay.
    /// </summary>
    private string? _updatedItemId;
    /// <summary>
    /// Set in OnInitializedAsync from the configured mode's name. GetMailModeDisplay turns it into
    /// the label shown to the user.
    /// </summary>
    private string _mailMode = default!;

    /// <summary>
    /// These counters all fall back to zero without a tenant, so a queue loaded earlier disappears
    /// as soon as the tenant context stops being valid, even before any reload.
    /// </summary>
    private int TotalQueueCount => HasCurrentTenant ? _queue.TotalQueueCount : 0;

    private int PendingQueueCount => HasCurrentTenant ? _queue.PendingQueueCount : 0;

    private int WarningQueueCount => HasCurrentTenant ? _queue.WarningQueueCount : 0;

    private int ErrorQueueCount => HasCurrentTenant ? _queue.ErrorQueueCount : 0;

    /// <summary>
    /// The chart's value axis needs a positive maximum. A peak of 0 (or no tenant) gives an axis of
    /// 0..1 instead of an empty range.
    /// </summary>
    private int EmailCreationTrendAxisMax => Math.Max(1, HasCurrentTenant ? _queue.EmailCreationTrendPeakCount : 0);

    /// <summary>
    /// Splits the axis into about three intervals, rounding up. A max of 10 gives ceil(3.33) = 4,
    /// so ticks fall at 0, 4 and 8. A max of 2 gives ceil(0.67) = 1. The outer Max keeps the step
    /// at least 1.
    /// </summary>
    private int EmailCreationTrendAxisStep => Math.Max(1, (int)Math.Ceiling(EmailCreationTrendAxisMax / 3d));

    /// <summary>
    /// BuildTrend uses this to choose between the chart and the "No creation history" placeholder.
    /// </summary>
    private bool HasEmailCreationTrend => HasCurrentTenant && _queue.EmailCreationTrendPoints.Any();

    private string ActiveTenantDisplay => HasCurrentTenant ? CurrentTenantContext.TenantId : EmptyDisplayText;

    /// <summary>
    /// Returns an empty array without a tenant, so the chart series never binds to stale points.
    /// </summary>
    private IReadOnlyList<EmailWebAppService.EmailCreationTrendPoint> EmailCreationTrendPoints =>
        HasCurrentTenant ? _queue.EmailCreationTrendPoints : Array.Empty<EmailWebAppService.EmailCreationTrendPoint>();

    private int EmailCreationTrendItemCount => HasCurrentTenant ? _queue.EmailCreationTrendItemCount : 0;

    private int EmailCreationTrendPeakCount => HasCurrentTenant ? _queue.EmailCreationTrendPeakCount : 0;

    private string EmailCreationTrendRangeText => HasCurrentTenant ? _queue.EmailCreationTrendRangeText : EmptyDisplayText;

    private int SentQueueCount => HasCurrentTenant ? _queue.SentQueueCount : 0;

    /// <summary>
    /// Grid data source. Its Count is also passed as the grid's item count.
    /// </summary>
    private IReadOnlyList<EmailQueueListModel> VisibleItems => HasCurrentTenant ? _items : [];

    private string DisplayMailMode => GetMailModeDisplay(_mailMode);

    /// <summary>
    /// Same test as TryGetCurrentTenantId but with no side effect, so render code can call it
    /// freely.
    /// </summary>
    private bool HasCurrentTenant => CurrentTenantContext.IsInitialized && !string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId);

    /// <summary>
    /// Built anew on each read. The array order sets the order of the five counter cards, and each
    /// class string adds a status modifier to the shared base class.
    /// </summary>
    private QueueStat[] QueueStats =>
    [
        new("All Messages", TotalQueueCount, "email-queue-stat"),
        new("Pending", PendingQueueCount, "email-queue-stat email-queue-stat-pending"),
        new("Warnings", WarningQueueCount, "email-queue-stat email-queue-stat-warning"),
        new("Errors", ErrorQueueCount, "email-queue-stat email-queue-stat-error"),
        new("Sent", SentQueueCount, "email-queue-stat email-queue-stat-sent")
    ];

    /// <summary>
    /// The mode is stored as the enum's name, which GetMailModeDisplay matches against known names.
    /// For example "Smtp" is displayed as "SMTP".
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        _mailMode = EmailSettings.EmailMode.ToString();

        await LoadQueueItems();
    }

    /// <summary>
    /// Refreshes the queue for the tenant current at call time. It catches every exception itself,
    /// so callers that await it never see a load failure thrown.
    /// </summary>
    private async Task LoadQueueItems()
    {
        _isLoading = true;
        // Old errors are cleared at the start. The success message is left alone, so a message set
        // by an action just before the reload stays visible.
        _errors = [];

        try
        {
            // Yields once before any work, so the loading state set above can be rendered before
            // the fetch starts.
            await Task.Yield();

            // Without a tenant, the page shows empty data. The finally block still clears
            // _isLoading.
            if (!TryGetCurrentTenantId(out var tenantId))
            {
                ClearQueue();

                return;
            }

            EmailWebAppService.EmailQueueListViewModel queue = await EmailWebAppService.GetQueueListViewModelAsync(
                tenantId,
                EmailSettings.EmailSendQueuedEmailRetryCount);

            // The tenant is read again after the await. If the context changed while loading (for
            // example A to B), A's result is dropped rather than shown under B.
            if (!HasCurrentTenant || CurrentTenantContext.TenantId != tenantId)
            {
                ClearQueue();

                return;
            }

            _tenantIsMissing = false;
            _queue = queue;
            // The items and errors are copied into lists the page owns, so later reassignments
            // never touch the view model's collections.
            _items = queue.Items.ToList();
            _errors = queue.Errors.ToList();
        }
        catch (Exception ex)
        {
            // A failed load zeroes every counter and the grid and shows only the exception
            // message.
            _queue = new EmailWebAppService.EmailQueueListViewModel();
            _items = [];
            _errors = [ex.Message];
        }
        finally
        {
            _isLoading = false;
        }
    }

    /// <summary>
    /// Runs the send job for the current tenant, then reloads the page data. A click while a run is
    /// in progress, or a click without a tenant, is ignored.
    /// </summary>
    private async Task RunJob()
    {
        if (_isRunningJob || !TryGetCurrentTenantId(out _))
        {
            return;
        }

        _isRunningJob = true;
        _errors = [];
        _successMessage = null;

        try
        {
            // If this check fails, the finally block still clears _isRunningJob.
            if (!TryGetCurrentTenantId(out var tenantId))
            {
                return;
            }

            // Sends the tenant's queued messages, passing the configured retry count.
            await EmailSendQueueAppService.SendEmailsInQueueAsync(EmailSettings.EmailSendQueuedEmailRetryCount, tenantId);

            _successMessage = "Email queue job has run.";

            // The reload keeps the success message, because LoadQueueItems does not clear
            // _successMessage.
            await LoadQueueItems();
        }
        catch (Exception ex)
        {
            // LoadQueueItems handles its own failures, so exceptions reaching here come from the
            // send call, and _successMessage is still null.
            _errors = [ex.Message];
        }
        finally
        {
            _isRunningJob = false;
        }
    }

    /// <summary>
    /// Clears errors across the whole queue after a confirmation. The busy flag is set before the
    /// dialog opens, so repeated clicks are ignored while it is open.
    /// </summary>
    private async Task ResetAllErrors()
    {
        if (_isResettingErrors || !TryGetCurrentTenantId(out _))
        {
            return;
        }

        _isResettingErrors = true;
        _errors = [];
        _successMessage = null;

        try
        {
            var confirmed = await ConfirmResetAllErrors();

            // The tenant is checked again after the dialog, because it may have changed while the
            // user decided. A cancel or a missing tenant returns through the finally block, which
            // clears the flag.
            if (!confirmed || !TryGetCurrentTenantId(out var tenantId))
            {
                return;
            }

            // Only runs after a confirmed dialog and with the tenant id read after confirmation.
            await EmailWebAppService.ResetAllQueuedEmailErrorsAsync(tenantId);

            _successMessage = "All email queue errors have been reset.";

            await LoadQueueItems();
        }
        catch (Exception ex)
        {
            _errors = [ex.Message];
        }
        finally
        {
            _isResettingErrors = false;
        }
    }

    /// <summary>
    /// Resets one row through the shared row-action pipeline. On success the row id is stored so
    /// the reloaded grid highlights it.
    /// </summary>
    private async Task ResetQueueItem(EmailQueueListModel item) =>
        await RunItemActionAsync(
            item,
            () => ConfirmReset(item),
            async tenantId =>
            {
                var updated = await EmailWebAppService.ResetQueuedEmailAsync(
                    item.EmailQueueId,
                    tenantId);

                // A false result means the service found no matching item. Throwing turns this
                // into an error alert through RunItemActionAsync's catch block.
                if (!updated)
                {
                    throw new InvalidOperationException("The email queue item was not found.");
                }

                _successMessage =
                    $"'{GetSubjectDisplay(item)}' has been reset.";

                // Set before RunItemActionAsync reloads, so the new rows render highlighted and
                // the clear timer it starts has an id to wait on.
                _updatedItemId = item.EmailQueueId;
            });

    /// <summary>
    /// Deletes one row through the same pipeline. No highlight marker is set, since the row is gone
    /// after the reload.
    /// </summary>
    private async Task DeleteQueueItem(EmailQueueListModel item) =>
        await RunItemActionAsync(
            item,
            () => ConfirmDelete(item),
            async tenantId =>
            {
                var deleted = await EmailWebAppService.DeleteQueueItemAsync(
                    item.EmailQueueId,
                    tenantId);

                if (!deleted)
                {
                    // Like the reset path, a missing item is reported as an exception so it shows
                    // in the error alert.
                    throw new InvalidOperationException("The email queue item was not found.");
                }

                _successMessage =
                    $"'{GetSubjectDisplay(item)}' deleted.";
            });

    /// <summary>
    /// Danger-styled confirmation naming the message's subject, or "No subject" when it is blank.
    /// </summary>
    private async Task<bool> ConfirmDelete(EmailQueueListModel item)
        => await ConfirmAction(
            "Delete email",
            $"Delete '{GetSubjectDisplay(item)}'?",
            "This removes the message from the email queue.",
            "Delete",
            "btn-danger",
            "trash");

    /// <summary>
    /// Warning-styled confirmation. Its detail text lists the fields the reset clears.
    /// </summary>
    private async Task<bool> ConfirmReset(EmailQueueListModel item)
        => await ConfirmAction(
            "Reset email",
            $"Reset '{GetSubjectDisplay(item)}'?",
            "This clears sent state, retry count and latest exception so the message can be processed again.",
            "Reset",
            "btn-warning",
            "refresh");

    /// <summary>
    /// Confirmation for the bulk reset. It has no item, so its message is fixed text.
    /// </summary>
    private async Task<bool> ConfirmResetAllErrors()
        => await ConfirmAction(
            "Reset email errors",
            "Reset all email queue errors?",
            "This clears failed queue items that have reached the retry limit so they can be processed again.",
            "Reset errors",
            "btn-warning",
            "refresh");

    /// <summary>
    /// Opens VPConfirmDialog with its parameters keyed by nameof, so the keys follow the dialog's
    /// property names. The dialog can also be closed by a backdrop click.
    /// </summary>
    private async Task<bool> ConfirmAction(string title, string message, string detail, string confirmText, string confirmButtonClass, string confirmIcon)
    {
        object? dialogResult = await VPDialogService.OpenAsync<VPConfirmDialog>(
            title,
            new Dictionary<string, object>
            {
                [nameof(VPConfirmDialog.Message)] = message,
                [nameof(VPConfirmDialog.Detail)] = detail,
                [nameof(VPConfirmDialog.ConfirmText)] = confirmText,
                [nameof(VPConfirmDialog.ConfirmButtonClass)] = confirmButtonClass,
                [nameof(VPConfirmDialog.ConfirmIcon)] = confirmIcon
            },
            new VPDialogOptions
            {
                SizeCssClass = "modal-sm",
                CloseOnBackdropClick = true
            });

        // Only a boxed true counts as confirmation. A null result (such as a backdrop close) or
        // any other value is treated as cancel.
        return dialogResult is bool confirmed && confirmed;
    }

    /// <summary>
    /// Shared pipeline for row actions. It marks the row busy, asks for confirmation, reads the
    /// tenant again, runs the action with that tenant id, reloads and starts the highlight timer.
    /// Any exception becomes a single error message.
    /// </summary>
    private async Task RunItemActionAsync(
        EmailQueueListModel item,
        Func<Task<bool>> confirm,
        Func<string, Task> action,
        bool reloadItems = true)
    {
        // A click on a row whose action is already in progress, or a click without a tenant, does
        // nothing.
        if (IsItemBusy(item) || !TryGetCurrentTenantId(out _))
        {
            return;
        }

        // Marked before the dialog opens, so the row's buttons show busy while the user decides.
        _actionItemId = item.EmailQueueId;
        _errors = [];
        _successMessage = null;

        try
        {
            var confirmed = await confirm();

            // The tenant is read again after the dialog, so the action gets the id current at
            // confirmation time rather than at click time.
            if (!confirmed || !TryGetCurrentTenantId(out var tenantId))
            {
                return;
            }

            await action(tenantId);

            if (reloadItems)
            {
                await LoadQueueItems();
                // Started without awaiting, so the 2.5-second highlight wait does not hold the
                // busy state or block the handler from finishing.
                _ = ClearUpdatedRowMarkerAsync();
            }
        }
        catch (Exception ex)
        {
            // This includes the not-found InvalidOperationException thrown by the reset and delete
            // actions.
            _errors = [ex.Message];
        }
        finally
        {
            // Runs on cancel, failure and success alike, so the row's buttons always become usable
            // again.
            _actionItemId = null;
        }
    }

    /// <summary>
    /// Returns the context's TenantId in every case, even when it is blank. The result and the side
    /// effect on _tenantIsMissing report whether it can be used.
    /// </summary>
    private bool TryGetCurrentTenantId(out string tenantId)
    {
        tenantId = CurrentTenantContext.TenantId;
        // Updating the flag here means any action attempted without a tenant also brings up the
        // warning alert on the next render.
        _tenantIsMissing = !CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(tenantId);

        return !_tenantIsMissing;
    }

    /// <summary>
    /// Empties the data only. _tenantIsMissing and _successMessage keep their current values.
    /// </summary>
    private void ClearQueue()
    {
        _queue = new EmailWebAppService.EmailQueueListViewModel();
        _items = [];
        _errors = [];
    }

    /// <summary>
    /// Only the single row matching _actionItemId counts as busy.
    /// </summary>
    private bool IsItemBusy(EmailQueueListModel item) => item.EmailQueueId == _actionItemId;

    /// <summary>
    /// Called by the grid for each row it renders. It sets the row's class attribute to the
    /// highlight class when the row was the last one reset.
    /// </summary>
    private void OnRowRender(RowRenderEventArgs<EmailQueueListModel> args)
    {
        if (args.Data.EmailQueueId == _updatedItemId)
        {
            args.Attributes["class"] = "vp-grid-row-updated";
        }
    }

    /// <summary>
    /// Clears the reset highlight after 2.5 seconds, but only if no later reset replaced it. For
    /// example, after resetting A at 0 s and B at 1 s, A's timer finds B at 2.5 s and leaves it,
    /// and B's timer clears it at 3.5 s.
    /// </summary>
    private async Task ClearUpdatedRowMarkerAsync()
    {
        var updatedItemId = _updatedItemId;

        if (string.IsNullOrEmpty(updatedItemId))
        {
            return;
        }

        // The id is captured before the wait, so the comparison below detects a newer marker.
        await Task.Delay(2500);

        if (_updatedItemId != updatedItemId)
        {
            return;
        }

        _updatedItemId = null;

        // The code after the delay may not run on the renderer's context, so the re-render goes
        // through InvokeAsync.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Any mode other than Pending, Warning or Error is labelled Sent. GetStatusTitle and
    /// GetStatusCssClass use the same fallback.
    /// </summary>
    private static string GetStatusText(EmailQueueModeType mode) =>
        mode switch
        {
            EmailQueueModeType.Pending => "Pending",
            EmailQueueModeType.Warning => "Warning",
            EmailQueueModeType.Error => "Error",
            _ => "Sent"
        };

    private static string GetStatusTitle(EmailQueueModeType mode) =>
        mode switch
        {
            EmailQueueModeType.Pending => "The message is waiting to be sent.",
            EmailQueueModeType.Warning => "The system has failed to send the message but has not yet reached the retry limit.",
            EmailQueueModeType.Error => "The retry limit has been reached. Reset the message to run it again.",
            _ => "The message has been sent successfully."
        };

    /// <summary>
    /// Returns two classes, for example "email-queue-status-badge email-queue-status-error" for an
    /// item in error.
    /// </summary>
    private static string GetStatusCssClass(EmailQueueModeType mode)
    {
        var statusClass = mode switch
        {
            EmailQueueModeType.Pending => "email-queue-status-pending",
            EmailQueueModeType.Warning => "email-queue-status-warning",
            EmailQueueModeType.Error => "email-queue-status-error",
            _ => "email-queue-status-sent"
        };

        return $"{StatusBadgeCssClass} {statusClass}";
    }

    /// <summary>
    /// A blank mode shows "-". Known names map to friendly labels ("AWSSES" becomes "AWS SES"), and
    /// any other name is shown unchanged.
    /// </summary>
    private static string GetMailModeDisplay(string mode) =>
        string.IsNullOrWhiteSpace(mode)
            ? EmptyDisplayText
            : mode switch
            {
                "AWSSES" => "AWS SES",
                "Smtp" => "SMTP",
                "MicrosoftGraph" => "Microsoft Graph",
                "Log" => "Log only",
                _ => mode
            };

    /// <summary>
    /// For an item with id "42", this gives "/admin/blazor/email/edit/42".
    /// </summary>
    private static string GetEditUrl(EmailQueueListModel item) => $"{EditEmailUrlBase}/{item.EmailQueueId}";

    /// <summary>
    /// Used in dialog text, success messages and the subject cell's tooltip. The subject cell
    /// itself calls HasSubject to style the missing case differently.
    /// </summary>
    private static string GetSubjectDisplay(EmailQueueListModel item) =>
        HasSubject(item) ? item.Subject : "No subject";

    private static bool HasSubject(EmailQueueListModel item) => !string.IsNullOrWhiteSpace(item.Subject);

    /// <summary>
    /// Builds the page by hand: the title, then one wrapper holding the header, alerts, command
    /// center and grid, in that order. The sequence numbers are fixed literals that stay distinct
    /// across the helper methods, so the renderer can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Email queue")));
        builder.CloseComponent();
        // Literal whitespace between the title component and the page wrapper.
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "container-fluid vp-admin-page email-queue-page");
        builder.AddAttribute(6, CssScope);

        BuildPageHeader(builder);
        BuildAlerts(builder);
        BuildCommandCenter(builder);
        BuildQueueGrid(builder);

        builder.CloseElement();
    }

    /// <summary>
    /// Header with the page heading, a New Email link and a Refresh button that reloads the queue.
    /// </summary>
    private void BuildPageHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "page-title-head vp-admin-page-title email-queue-page-title d-flex align-items-center gap-2 mb-3");
        builder.AddAttribute(9, CssScope);
        builder.AddMarkupContent(10, "<div class=\"flex-grow-1\" b-3mjq9vyng4><h4 class=\"page-main-title mb-0\" b-3mjq9vyng4>Email Queue</h4>\r\n            <div class=\"text-muted small\" b-3mjq9vyng4>Monitor queued messages and recover failed deliveries for the active tenant.</div></div>\r\n\r\n        ");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "vp-admin-page-actions email-queue-page-actions");
        builder.AddAttribute(13, CssScope);

        builder.OpenElement(14, "a");
        builder.AddAttribute(15, "href", AddEmailUrl);
        builder.AddAttribute(16, "class", "btn btn-success btn-sm");
        builder.AddAttribute(17, "title", "Create and add a new email to the queue");
        builder.AddAttribute(18, CssScope);
        builder.AddMarkupContent(19, "<i class=\"ti ti-plus me-1\" aria-hidden=\"true\" b-3mjq9vyng4></i>\r\n                New Email\r\n            ");
        builder.CloseElement();

        builder.AddMarkupContent(20, "\r\n\r\n            ");

        builder.OpenComponent<VPButton>(21);
        builder.AddComponentParameter(22, "Icon", "reload");
        builder.AddComponentParameter(23, "Text", "Refresh");
        builder.AddComponentParameter(24, "Class", "btn-light btn-sm");
        // The callback is bound to this component, so the page re-renders after LoadQueueItems
        // finishes.
        builder.AddComponentParameter(25, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, LoadQueueItems));
        builder.AddComponentParameter(26, "IsBusy", _isLoading);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The success and error alerts share a wrapper that appears only when one of them has content.
    /// The tenant warning sits outside that wrapper.
    /// </summary>
    private void BuildAlerts(RenderTreeBuilder builder)
    {
        if (!string.IsNullOrEmpty(_successMessage) || _errors.Any())
        {
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "vp-admin-alerts email-queue-alerts");
            builder.AddAttribute(29, CssScope);

            if (!string.IsNullOrEmpty(_successMessage))
            {
                builder.OpenComponent<VPAlert>(30);
                builder.AddComponentParameter(31, "AlertStyle", VPAlertStyle.Success);
                builder.AddComponentParameter(32, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(33, "AllowClose", true);
                // Closing the success alert clears the message. The component callback triggers
                // the re-render that removes it.
                builder.AddComponentParameter(34, "Close", EventCallback.Factory.Create(this, () => { _successMessage = null; }));
                builder.AddAttribute(35, "ChildContent", (RenderFragment)(content => content.AddContent(36, _successMessage)));
                builder.CloseComponent();
            }

            if (_errors.Any())
            {
                builder.OpenComponent<VPAlert>(37);
                builder.AddComponentParameter(38, "AlertStyle", VPAlertStyle.Danger);
                builder.AddComponentParameter(39, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(40, "AllowClose", false);
                builder.AddAttribute(41, "ChildContent", (RenderFragment)(content =>
                {
                    // Each error gets its own line. Reusing the same sequence numbers inside the
                    // loop is allowed for repeated content.
                    foreach (var error in _errors)
                    {
                        content.OpenElement(42, "div");
                        content.AddAttribute(43, CssScope);
                        content.AddContent(44, error);
                        content.CloseElement();
                    }
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        // Shown when either the last tenant check failed or the live context has no tenant, so it
        // appears on first render without a tenant even before any action runs.
        if (_tenantIsMissing || !HasCurrentTenant)
        {
            builder.OpenComponent<VPAlert>(45);
            builder.AddComponentParameter(46, "AlertStyle", VPAlertStyle.Warning);
            builder.AddComponentParameter(47, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(48, "AllowClose", false);
            builder.AddAttribute(49, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(50, "\r\n            Select a tenant before loading or managing the email queue.\r\n        ")));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Command center section: the overview column (heading, counters, trend chart) followed by the
    /// operations panel. Sequence numbers 155 and 215 fall after the ranges used by BuildTrend and
    /// BuildOperations.
    /// </summary>
    private void BuildCommandCenter(RenderTreeBuilder builder)
    {
        builder.OpenElement(51, "section");
        builder.AddAttribute(52, "class", "vp-admin-surface email-queue-surface email-queue-command-center");
        builder.AddAttribute(53, CssScope);

        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "email-queue-overview");
        builder.AddAttribute(56, CssScope);

        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "vp-admin-section-head email-queue-section-head");
        builder.AddAttribute(59, CssScope);
        builder.AddMarkupContent(60, "<div class=\"vp-admin-section-icon email-queue-section-icon\" b-3mjq9vyng4><i class=\"ti ti-mailbox\" aria-hidden=\"true\" b-3mjq9vyng4></i></div>\r\n                ");
        builder.OpenElement(61, "div");
        builder.AddAttribute(62, CssScope);
        builder.AddMarkupContent(63, "<h5 class=\"vp-admin-section-title email-queue-section-title\" b-3mjq9vyng4>Queue Overview</h5>\r\n                    ");
        builder.OpenElement(64, "p");
        builder.AddAttribute(65, "class", "vp-admin-section-description email-queue-section-description");
        builder.AddAttribute(66, CssScope);
        builder.AddContent(67, "Current queue state for tenant ");
        builder.OpenElement(68, "strong");
        builder.AddAttribute(69, CssScope);
        // Shows the tenant id, or "-" when no tenant is set.
        builder.AddContent(70, ActiveTenantDisplay);
        builder.CloseElement();
        builder.AddContent(71, ".");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(72, "\r\n\r\n            ");

        builder.OpenElement(73, "div");
        builder.AddAttribute(74, "class", "email-queue-stats");
        builder.AddAttribute(75, CssScope);
        // QueueStats is read once here, giving five counter cards in array order.
        foreach (var stat in QueueStats)
        {
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", stat.CssClass);
            builder.AddAttribute(78, CssScope);
            builder.OpenElement(79, "span");
            builder.AddAttribute(80, CssScope);
            builder.AddContent(81, stat.Label);
            builder.CloseElement();
            builder.AddMarkupContent(82, "\r\n                        ");
            builder.OpenElement(83, "strong");
            builder.AddAttribute(84, CssScope);
            builder.AddContent(85, stat.Value);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(86, "\r\n\r\n            ");

        BuildTrend(builder);

        builder.CloseElement();

        builder.AddMarkupContent(155, "\r\n\r\n        ");

        BuildOperations(builder);

        builder.CloseElement();

        builder.AddMarkupContent(215, "\r\n\r\n    ");
    }

    /// <summary>
    /// The trend header always shows the item count, range text and peak (zeros and "-" without a
    /// tenant). The chart itself is drawn only when points exist.
    /// </summary>
    private void BuildTrend(RenderTreeBuilder builder)
    {
        builder.OpenElement(87, "div");
        builder.AddAttribute(88, "class", "email-queue-trend");
        builder.AddAttribute(89, CssScope);

        builder.OpenElement(90, "div");
        builder.AddAttribute(91, "class", "email-queue-trend-head");
        builder.AddAttribute(92, CssScope);
        builder.OpenElement(93, "div");
        builder.AddAttribute(94, CssScope);
        builder.AddMarkupContent(95, "<span class=\"email-queue-kicker\" b-3mjq9vyng4>Message Volume</span>\r\n                        ");
        builder.AddMarkupContent(96, "<h6 class=\"email-queue-trend-title\" b-3mjq9vyng4>Created over time</h6>\r\n                        ");
        builder.OpenElement(97, "p");
        builder.AddAttribute(98, "class", "vp-admin-section-description email-queue-section-description");
        builder.AddAttribute(99, CssScope);
        builder.AddMarkupContent(100, "\r\n                            Latest ");
        builder.AddContent(101, EmailCreationTrendItemCount);
        builder.AddContent(102, " messages · ");
        builder.AddContent(103, EmailCreationTrendRangeText);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(104, "\r\n\r\n                    ");

        builder.OpenElement(105, "div");
        builder.AddAttribute(106, "class", "email-queue-trend-peak");
        builder.AddAttribute(107, CssScope);
        builder.AddMarkupContent(108, "<span b-3mjq9vyng4>Peak</span>\r\n                        ");
        builder.OpenElement(109, "strong");
        builder.AddAttribute(110, CssScope);
        builder.AddContent(111, EmailCreationTrendPeakCount);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        if (HasEmailCreationTrend)
        {
            builder.OpenElement(112, "div");
            builder.AddAttribute(113, "class", "email-queue-trend-chart");
            // The accessible label repeats the number of messages the chart covers.
            builder.AddAttribute(114, "aria-label", $"Created email trend for the latest {EmailCreationTrendItemCount} messages");
            builder.AddAttribute(115, CssScope);

            builder.OpenComponent<RadzenChart>(116);
            builder.AddComponentParameter(117, "Style", "width: 100%; height: 100%; min-height: 0; display: block;");
            builder.AddComponentParameter(118, "MarginTop", "0");
            builder.AddComponentParameter(119, "MarginRight", "0");
            builder.AddComponentParameter(120, "MarginBottom", "0");
            builder.AddComponentParameter(121, "MarginLeft", "24");
            // Chart contents: a hidden legend, per-point tooltips, one column series, a default
            // category axis and a value axis fixed from zero to the computed maximum.
            builder.AddAttribute(122, "ChildContent", (RenderFragment)(chart =>
            {
                chart.OpenComponent<RadzenLegend>(123);
                chart.AddComponentParameter(124, "Visible", false);
                chart.CloseComponent();
                chart.AddMarkupContent(125, "\r\n                            ");

                chart.OpenComponent<RadzenChartTooltipOptions>(126);
                chart.AddComponentParameter(127, "Visible", true);
                chart.AddComponentParameter(128, "Shared", false);
                chart.CloseComponent();
                chart.AddMarkupContent(129, "\r\n\r\n                            ");

                chart.OpenComponent<RadzenColumnSeries<EmailWebAppService.EmailCreationTrendPoint>>(130);
                // Cast to IEnumerable so the value matches the series' Data parameter type.
                chart.AddComponentParameter(131, "Data", (IEnumerable<EmailWebAppService.EmailCreationTrendPoint>)EmailCreationTrendPoints);
                // These property names are resolved at runtime against the trend point type, so
                // they must match its members exactly.
                chart.AddComponentParameter(132, "CategoryProperty", "Label");
                chart.AddComponentParameter(133, "ValueProperty", "Count");
                chart.AddComponentParameter(134, "Title", "Created");
                // Custom tooltip showing the point's count above its label.
                chart.AddAttribute(135, "TooltipTemplate", (RenderFragment<EmailWebAppService.EmailCreationTrendPoint>)(point => tooltip =>
                {
                    tooltip.OpenElement(136, "div");
                    tooltip.AddAttribute(137, "class", "email-queue-trend-tooltip");
                    tooltip.AddAttribute(138, CssScope);
                    tooltip.OpenElement(139, "strong");
                    tooltip.AddAttribute(140, CssScope);
                    tooltip.AddContent(141, point.Count);
                    tooltip.AddContent(142, " created");
                    tooltip.CloseElement();
                    tooltip.AddMarkupContent(143, "\r\n                                        ");
                    tooltip.OpenElement(144, "span");
                    tooltip.AddAttribute(145, CssScope);
                    tooltip.AddContent(146, point.Label);
                    tooltip.CloseElement();
                    tooltip.CloseElement();
                }));
                chart.CloseComponent();
                chart.AddMarkupContent(147, "\r\n\r\n                            ");

                chart.OpenComponent<RadzenCategoryAxis>(148);
                chart.CloseComponent();
                chart.AddMarkupContent(149, "\r\n                            ");

                chart.OpenComponent<RadzenValueAxis>(150);
                // Boxed as object, as the axis parameters expect.
                chart.AddComponentParameter(151, "Min", (object)0);
                chart.AddComponentParameter(152, "Max", (object)EmailCreationTrendAxisMax);
                chart.AddComponentParameter(153, "Step", (object)EmailCreationTrendAxisStep);
                chart.CloseComponent();
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }
        else
        {
            builder.AddMarkupContent(154, "<div class=\"email-queue-trend-empty\" b-3mjq9vyng4>\r\n                        No creation history to chart.\r\n                    </div>");
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Operations panel: the delivery mode label and details link, the Run Queue and Reset Errors
    /// buttons, the Direct Test link and the retry limit.
    /// </summary>
    private void BuildOperations(RenderTreeBuilder builder)
    {
        builder.OpenElement(156, "div");
        builder.AddAttribute(157, "class", "email-queue-operations");
        builder.AddAttribute(158, CssScope);

        builder.OpenElement(159, "div");
        builder.AddAttribute(160, "class", "email-queue-operations-head");
        builder.AddAttribute(161, CssScope);
        builder.OpenElement(162, "div");
        builder.AddAttribute(163, CssScope);
        builder.AddMarkupContent(164, "<span class=\"email-queue-kicker\" b-3mjq9vyng4>Operations</span>\r\n                    ");
        builder.OpenElement(165, "div");
        builder.AddAttribute(166, "class", "email-queue-mode");
        builder.AddAttribute(167, CssScope);
        builder.AddMarkupContent(168, "<span b-3mjq9vyng4>Delivery mode</span>\r\n                        ");
        builder.OpenElement(169, "strong");
        builder.AddAttribute(170, CssScope);
        builder.AddContent(171, DisplayMailMode);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(172, "\r\n\r\n                ");

        builder.OpenElement(173, "a");
        builder.AddAttribute(174, "href", EmailModeUrl);
        builder.AddAttribute(175, "class", "btn btn-light btn-sm email-queue-mode-details");
        builder.AddAttribute(176, "title", "View delivery mode details");
        builder.AddAttribute(177, CssScope);
        builder.AddMarkupContent(178, "<i class=\"ti ti-info-circle me-1\" aria-hidden=\"true\" b-3mjq9vyng4></i>\r\n                    Mode Details\r\n                ");
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(179, "\r\n\r\n            ");

        builder.OpenElement(180, "div");
        builder.AddAttribute(181, "class", "email-queue-operation-actions");
        builder.AddAttribute(182, CssScope);

        builder.OpenComponent<VPButton>(183);
        builder.AddComponentParameter(184, "Icon", "player-play");
        builder.AddComponentParameter(185, "Text", "Run Queue");
        builder.AddComponentParameter(186, "Title", "Run queued email delivery now");
        builder.AddComponentParameter(187, "Class", "btn-primary btn-sm");
        builder.AddComponentParameter(188, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, RunJob));
        // Disabled while no tenant is set. The handlers still check the tenant themselves in case
        // of a click from a stale render.
        builder.AddComponentParameter(189, "Disabled", !HasCurrentTenant);
        builder.AddComponentParameter(190, "IsBusy", _isRunningJob);
        builder.CloseComponent();

        builder.AddMarkupContent(191, "\r\n\r\n                ");

        builder.OpenComponent<VPButton>(192);
        builder.AddComponentParameter(193, "Icon", "refresh");
        builder.AddComponentParameter(194, "Text", "Reset Errors");
        builder.AddComponentParameter(195, "Title", "Clear failed queue items so they can be retried");
        builder.AddComponentParameter(196, "Class", "btn-warning btn-sm");
        // Runs ResetAllErrors, which opens its confirmation dialog before changing anything.
        builder.AddComponentParameter(197, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ResetAllErrors));
        builder.AddComponentParameter(198, "Disabled", !HasCurrentTenant);
        builder.AddComponentParameter(199, "IsBusy", _isResettingErrors);
        builder.CloseComponent();

        builder.AddMarkupContent(200, "\r\n\r\n                ");

        builder.OpenElement(201, "a");
        builder.AddAttribute(202, "href", EmailPlayUrl);
        builder.AddAttribute(203, "class", "btn btn-light btn-sm");
        builder.AddAttribute(204, "title", "Send a direct test email without adding it to the queue");
        builder.AddAttribute(205, CssScope);
        builder.AddMarkupContent(206, "<i class=\"ti ti-send me-1\" aria-hidden=\"true\" b-3mjq9vyng4></i>\r\n                    Direct Test\r\n                ");
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(207, "\r\n\r\n            ");

        builder.OpenElement(208, "div");
        builder.AddAttribute(209, "class", "email-queue-operation-meta");
        builder.AddAttribute(210, CssScope);
        builder.AddMarkupContent(211, "<span b-3mjq9vyng4>Retry limit</span>\r\n                ");
        builder.OpenElement(212, "strong");
        builder.AddAttribute(213, CssScope);
        // Shows the same retry count that is passed to the fetch and to the send job.
        builder.AddContent(214, EmailSettings.EmailSendQueuedEmailRetryCount);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Grid section. Its header count comes from the view model's total rather than from the grid
    /// rows. The grid filters, sorts and pages the loaded list in memory.
    /// </summary>
    private void BuildQueueGrid(RenderTreeBuilder builder)
    {
        builder.OpenElement(216, "section");
        builder.AddAttribute(217, "class", "vp-admin-surface vp-admin-grid-surface email-queue-surface email-queue-grid-surface");
        builder.AddAttribute(218, CssScope);

        builder.OpenElement(219, "div");
        builder.AddAttribute(220, "class", "vp-admin-grid-head email-queue-grid-head");
        builder.AddAttribute(221, CssScope);
        builder.AddMarkupContent(222, "<div b-3mjq9vyng4><h5 class=\"vp-admin-section-title email-queue-section-title\" b-3mjq9vyng4>Queued Messages</h5>\r\n                <p class=\"vp-admin-section-description email-queue-section-description\" b-3mjq9vyng4>Messages waiting for delivery, retry, or review.</p></div>\r\n\r\n            ");
        builder.OpenElement(223, "div");
        builder.AddAttribute(224, "class", "email-queue-grid-count");
        builder.AddAttribute(225, CssScope);
        builder.OpenElement(226, "strong");
        builder.AddAttribute(227, CssScope);
        builder.AddContent(228, TotalQueueCount);
        builder.CloseElement();
        builder.AddMarkupContent(229, "\r\n                ");
        builder.AddMarkupContent(230, "<span b-3mjq9vyng4>messages</span>");
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(231, "\r\n\r\n        ");

        builder.OpenComponent<RadzenDataGrid<EmailQueueListModel>>(232);
        builder.AddComponentParameter(233, "Data", (IEnumerable<EmailQueueListModel>)VisibleItems);
        builder.AddComponentParameter(234, "Count", VisibleItems.Count);
        // The grid shows its loading indicator while LoadQueueItems runs.
        builder.AddComponentParameter(235, "IsLoading", _isLoading);
        builder.AddComponentParameter(236, "AllowFiltering", true);
        builder.AddComponentParameter(237, "AllowSorting", true);
        builder.AddComponentParameter(238, "AllowPaging", true);
        builder.AddComponentParameter(239, "AllowColumnResize", true);
        builder.AddComponentParameter(240, "GridLines", DataGridGridLines.Both);
        // Text filters ignore case, and filters on several columns must all match.
        builder.AddComponentParameter(241, "FilterCaseSensitivity", FilterCaseSensitivity.CaseInsensitive);
        builder.AddComponentParameter(242, "LogicalFilterOperator", LogicalFilterOperator.And);
        builder.AddComponentParameter(243, "PageSize", 20);
        builder.AddComponentParameter(244, "PageSizeOptions", (IEnumerable<int>)_pageSizeOptions);
        builder.AddComponentParameter(245, "EmptyText", "No queued emails found");
        // Hooks each rendered row so the last reset row gets its highlight class.
        builder.AddComponentParameter(246, "RowRender", new Action<RowRenderEventArgs<EmailQueueListModel>>(OnRowRender));
        builder.AddComponentParameter(247, "Class", "email-queue-grid");
        // Columns come from BuildQueueColumns, passed as a render fragment.
        builder.AddAttribute(248, "Columns", (RenderFragment)BuildQueueColumns);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Column order is status, subject, From/To, attempts, files, sent time and latest exception,
    /// then actions. Each Property string drives sorting and filtering, while the Template decides
    /// what the cell shows.
    /// </summary>
    private void BuildQueueColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<RadzenDataGridColumn<EmailQueueListModel>>(249);
        // Sorting and filtering use the raw mode value, while the cell shows the mapped text,
        // tooltip and badge classes.
        columns.AddComponentParameter(250, "Property", "EmailQueueMode");
        columns.AddComponentParameter(251, "Title", "Status");
        columns.AddComponentParameter(252, "Width", "96px");
        columns.AddAttribute(253, "Template", (RenderFragment<EmailQueueListModel>)(item => cell =>
        {
            cell.OpenElement(254, "span");
            cell.AddAttribute(255, "class", GetStatusCssClass(item.EmailQueueMode));
            cell.AddAttribute(256, "title", GetStatusTitle(item.EmailQueueMode));
            cell.AddAttribute(257, CssScope);
            cell.AddContent(258, GetStatusText(item.EmailQueueMode));
            cell.CloseElement();
        }));
        columns.CloseComponent();

        columns.AddMarkupContent(259, "\r\n\r\n                ");

        columns.OpenComponent<RadzenDataGridColumn<EmailQueueListModel>>(260);
        columns.AddComponentParameter(261, "Property", "Subject");
        columns.AddComponentParameter(262, "Title", "Subject");
        columns.AddComponentParameter(263, "Width", "220px");
        columns.AddAttribute(264, "Template", (RenderFragment<EmailQueueListModel>)(item => cell =>
        {
            cell.OpenElement(265, "span");
            cell.AddAttribute(266, "class", "email-queue-subject-preview");
            cell.AddAttribute(267, "title", GetSubjectDisplay(item));
            cell.AddAttribute(268, CssScope);
            // A blank subject is shown as a styled "No subject" placeholder rather than empty
            // text.
            if (HasSubject(item))
            {
                cell.AddContent(269, item.Subject);
            }
            else
            {
                cell.AddMarkupContent(270, "<span class=\"email-queue-empty-value\" b-3mjq9vyng4>No subject</span>");
            }
            cell.CloseElement();
        }));
        columns.CloseComponent();

        // Each loop pass has its own column variable, so every template lambda reads the column it
        // was built for.
        foreach (var column in TextColumns)
        {
            columns.OpenComponent<RadzenDataGridColumn<EmailQueueListModel>>(271);
            columns.AddComponentParameter(272, "Property", column.Property);
            columns.AddComponentParameter(273, "Title", column.Title);
            columns.AddComponentParameter(274, "Width", column.Width);
            columns.AddAttribute(275, "Template", (RenderFragment<EmailQueueListModel>)(item => cell =>
            {
                cell.OpenElement(276, "span");
                cell.AddAttribute(277, "class", "email-queue-text-preview");
                // Value is called twice, once for the tooltip and once for the visible text, so
                // long values remain readable on hover.
                cell.AddAttribute(278, "title", column.Value(item));
                cell.AddAttribute(279, CssScope);
                cell.AddContent(280, column.Value(item));
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }

        columns.OpenComponent<RadzenDataGridColumn<EmailQueueListModel>>(281);
        // Sorts and filters on the preformatted TriesText property.
        columns.AddComponentParameter(282, "Property", "TriesText");
        columns.AddComponentParameter(283, "Title", "Attempts");
        columns.AddComponentParameter(284, "Width", "82px");
        columns.AddAttribute(285, "Template", (RenderFragment<EmailQueueListModel>)(item => cell =>
        {
            cell.OpenElement(286, "span");
            cell.AddAttribute(287, "class", "email-queue-attempts");
            cell.AddAttribute(288, "title", "Delivery attempts");
            cell.AddAttribute(289, CssScope);
            cell.AddContent(290, item.TriesText);
            cell.CloseElement();
        }));
        columns.CloseComponent();

        columns.AddMarkupContent(291, "\r\n\r\n                ");

        columns.OpenComponent<RadzenDataGridColumn<EmailQueueListModel>>(292);
        columns.AddComponentParameter(293, "Property", "NumOfAttachments");
        columns.AddComponentParameter(294, "Title", "Files");
        columns.AddComponentParameter(295, "Width", "64px");
        columns.AddAttribute(296, "Template", (RenderFragment<EmailQueueListModel>)(item => cell =>
        {
            cell.OpenElement(297, "span");
            // The has-files class is added only when the count is above zero. Otherwise a trailing
            // space is left in the class string.
            cell.AddAttribute(298, "class", "email-queue-file-count " + (item.NumOfAttachments > 0 ? "has-files" : string.Empty));
            cell.AddAttribute(299, "title", "Attachments");
            cell.AddAttribute(300, CssScope);
            cell.AddMarkupContent(301, "<i class=\"ti ti-paperclip\" aria-hidden=\"true\" b-3mjq9vyng4></i>\r\n                            ");
            cell.AddContent(302, item.NumOfAttachments);
            cell.CloseElement();
        }));
        columns.CloseComponent();

        // Sent time and latest exception use the same text-cell template as From and To.
        foreach (var column in DetailColumns)
        {
            columns.OpenComponent<RadzenDataGridColumn<EmailQueueListModel>>(303);
            columns.AddComponentParameter(304, "Property", column.Property);
            columns.AddComponentParameter(305, "Title", column.Title);
            columns.AddComponentParameter(306, "Width", column.Width);
            columns.AddAttribute(307, "Template", (RenderFragment<EmailQueueListModel>)(item => cell =>
            {
                cell.OpenElement(308, "span");
                cell.AddAttribute(309, "class", "email-queue-text-preview");
                cell.AddAttribute(310, "title", column.Value(item));
                cell.AddAttribute(311, CssScope);
                cell.AddContent(312, column.Value(item));
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }

        // Actions column with no bound property, so sorting and filtering are turned off.
        columns.OpenComponent<RadzenDataGridColumn<EmailQueueListModel>>(313);
        columns.AddComponentParameter(314, "Title", "");
        columns.AddComponentParameter(315, "Width", "96px");
        columns.AddComponentParameter(316, "Sortable", false);
        columns.AddComponentParameter(317, "Filterable", false);
        columns.AddAttribute(318, "Template", (RenderFragment<EmailQueueListModel>)(item => cell =>
        {
            cell.OpenElement(319, "div");
            cell.AddAttribute(320, "class", "email-queue-actions");
            cell.AddAttribute(321, CssScope);

            cell.OpenElement(322, "a");
            cell.AddAttribute(323, "href", GetEditUrl(item));
            cell.AddAttribute(324, "class", "btn btn-light btn-sm");
            cell.AddAttribute(325, "title", "Edit email");
            cell.AddAttribute(326, CssScope);
            cell.AddMarkupContent(327, "<i class=\"ti ti-edit\" aria-hidden=\"true\" b-3mjq9vyng4></i>");
            cell.CloseElement();

            cell.AddMarkupContent(328, "\r\n\r\n                            ");

            cell.OpenComponent<VPButton>(329);
            cell.AddComponentParameter(330, "Icon", "refresh");
            cell.AddComponentParameter(331, "Title", "Reset email");
            cell.AddComponentParameter(332, "Class", "btn-warning btn-sm");
            // Each row's lambda captures its own item, so the reset targets the clicked row.
            cell.AddComponentParameter(333, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ResetQueueItem(item)));
            cell.AddComponentParameter(334, "Disabled", !HasCurrentTenant);
            // Shows busy only on the row whose action is running.
            cell.AddComponentParameter(335, "IsBusy", IsItemBusy(item));
            cell.CloseComponent();

            cell.AddMarkupContent(336, "\r\n\r\n                            ");

            cell.OpenComponent<VPButton>(337);
            cell.AddComponentParameter(338, "Icon", "trash");
            cell.AddComponentParameter(339, "Title", "Delete email");
            cell.AddComponentParameter(340, "Class", "btn-danger btn-sm");
            cell.AddComponentParameter(341, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteQueueItem(item)));
            cell.AddComponentParameter(342, "Disabled", !HasCurrentTenant);
            cell.AddComponentParameter(343, "IsBusy", IsItemBusy(item));
            cell.CloseComponent();

            cell.CloseElement();
        }));
        columns.CloseComponent();
    }

    /// <summary>
    /// One counter card: its label, count and full class string.
    /// </summary>
    private sealed record QueueStat(string Label, int Value, string CssClass);

    /// <summary>
    /// A plain text column: the grid Property for sorting and filtering, the header title, the
    /// width, and a function that reads the displayed text.
    /// </summary>
    private sealed record QueueTextColumn(string Property, string Title, string Width, Func<EmailQueueListModel, string> Value);

    /// <summary>
    /// These Property strings must match EmailQueueListModel member names for sorting and filtering
    /// to work.
    /// </summary>
    private static readonly QueueTextColumn[] TextColumns =
    [
        new("From", "From", "170px", item => item.From),
        new("To", "To", "180px", item => item.To)
    ];

    /// <summary>
    /// nameof ties these Property values to the model's member names.
    /// </summary>
    private static readonly QueueTextColumn[] DetailColumns =
    [
        new(
            nameof(EmailQueueListModel.SentDateUtcString),
            "Sent UTC",
            "135px",
            item => item.SentDateUtcString),
        new(
            nameof(EmailQueueListModel.LatestException),
            "Latest exception",
            "185px",
            item => item.LatestException)
    ];
}
