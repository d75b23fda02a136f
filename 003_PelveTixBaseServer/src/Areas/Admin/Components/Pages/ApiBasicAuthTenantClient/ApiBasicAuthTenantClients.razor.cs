/*
 * Lists the API basic authentication clients of the current tenant on an admin page and lets an
 * administrator reveal a client's password for a few seconds or delete a client after confirming
 * in a dialog. When the component initializes, and whenever Refresh is clicked, LoadClients reads
 * the tenant from the injected context and fetches the list through the web app service into
 * _clients, which feeds both the summary cards and the Radzen grid. Every row action follows the
 * same path: check the tenant, ask for confirmation, then run the service call inside
 * RunClientActionAsync, which marks the row busy and turns exceptions into messages. All feedback
 * lives in private fields that BuildRenderTree turns into alerts on each render. A revealed
 * password is cleared by a delayed background task unless a newer reveal or a manual close has
 * bumped _passwordDisplayVersion first.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.ApiBasicAuthTenantClient;

/// <summary>
/// The page is reachable under two routes, the bare path and its /list form, and only for users who
/// satisfy the named authorization policy.
/// </summary>
[Authorize(Policy = "PelveTix_Base_Policy_ApiBasicAuthTenantClient")]
[StreamRendering(true)]
[Layout(typeof(MainAdminLayout))]
[Route("/admin/blazor/api-basic-auth-tenant-client")]
[Route("/admin/blazor/api-basic-auth-tenant-client/list")]
public class ApiBasicAuthTenantClients : PelveTixAdminPageBase
{
    [Inject]
    protected ApiBasicAuthTenantClientWebAppService ApiBasicAuthTenantClientWebAppService { get; set; } = null!;

    /// <summary>
    /// Source of the active tenant; both LoadClients and TryGetCurrentTenantId treat an
    /// uninitialized context or a blank TenantId as "no tenant selected".
    /// </summary>
    [Inject]
    protected ICurrentBaseContext CurrentTenantContext { get; set; } = null!;

    /// <summary>
    /// Opens the confirmation dialog that gates both reveal and delete.
    /// </summary>
    [Inject]
    protected VPDialogService VPDialogService { get; set; } = null!;

    [Inject]
    protected IJSRuntime JSRuntime { get; set; } = null!;

    /// <summary>
    /// This attribute is added to every element built below, and the same value is written
    /// literally inside the markup strings, so the two must be changed together.
    /// </summary>
    private const string ScopeAttribute = "b-iqth275vqe";

    /// <summary>
    /// Page sizes offered by the grid pager; the grid starts at 20, which must remain one of these
    /// options.
    /// </summary>
    private readonly int[] _pageSizeOptions = [10, 20, 50, 100];

    /// <summary>
    /// Set by the component reference capture when the grid renders, so it stays null until the
    /// first render that includes the grid.
    /// </summary>
    private RadzenDataGrid<ApiBasicAuthTenantListItem>? _clientsGrid;
    private List<ApiBasicAuthTenantListItem> _clients = [];
    private List<string> _errors = [];
    /// <summary>
    /// Drives both the grid's loading overlay and the Refresh button's busy state.
    /// </summary>
    private bool _isLoading;
    /// <summary>
    /// Tenant id shown in the "Tenant" summary card; null renders as "-".
    /// </summary>
    private string? _activeTenantId;
    private string? _successMessage;
    /// <summary>
    /// Plain-text password currently shown in the warning alert; a non-empty value is also what
    /// switches the "Passwords visible" card to "Yes".
    /// </summary>
    private string? _visiblePassword;
    private string? _visiblePasswordClientName;
    /// <summary>
    /// Records which client the visible password belongs to, so deleting that client can also hide
    /// its password.
    /// </summary>
    private int? _visiblePasswordClientId;
    /// <summary>
    /// Id of the row whose action is running; IsItemBusy compares each row against it, so only one
    /// row at a time is shown as busy.
    /// </summary>
    private int? _actionClientId;
    /// <summary>
    /// Generation counter for the password display. Every reveal and every clear increments it, and
    /// a delayed clear task only acts if the counter still holds the value it was started with.
    /// </summary>
    private int _passwordDisplayVersion;
    /// <summary>
    /// When true, BuildRenderTree shows the tenant warning in place of the summary and the grid.
    /// </summary>
    private bool _tenantIsMissing;

    /// <summary>
    /// The list is loaded before the first render, so _clientsGrid is still null here and
    /// LoadClients skips the grid reload.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await LoadClients();
    }

    /// <summary>
    /// Reloads the list for the current tenant. It never throws: failures become a single error
    /// message and an empty list, and _isLoading is reset in every case.
    /// </summary>
    private async Task LoadClients()
    {
        _isLoading = true;
        // Errors from earlier actions are dropped here, so every refresh starts without error
        // alerts.
        _errors = [];

        try
        {
            // Without a tenant, all tenant-bound state is reset, and any visible password is
            // hidden because it belonged to the previous tenant's client.
            if (!CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId))
            {
                _clients = [];
                _activeTenantId = null;
                _tenantIsMissing = true;
                ClearVisiblePassword();
                return;
            }

            _tenantIsMissing = false;
            _activeTenantId = CurrentTenantContext.TenantId;
            // The tenant id is captured into _activeTenantId before the call, so the summary card
            // shows the tenant the list was actually fetched for.
            _clients = await ApiBasicAuthTenantClientWebAppService.GetListAsync(_activeTenantId);

            // After the first render the grid holds its own paging and filter view, so it is told
            // to reload so that it reflects the new list; on the initial load there is no grid
            // yet.
            if (_clientsGrid is not null)
            {
                await _clientsGrid.Reload();
            }
        }
        catch (Exception ex)
        {
            // On failure the list is emptied rather than kept stale, and only the exception
            // message is shown.
            _clients = [];
            _errors = [ex.Message];
        }
        finally
        {
            _isLoading = false;
        }
    }

    /// <summary>
    /// Reveals a client's password after confirmation. The tenant is checked before the dialog
    /// opens, so with no tenant no dialog appears and the page switches to the tenant warning.
    /// </summary>
    private async Task ShowPassword(ApiBasicAuthTenantListItem client)
    {
        if (!TryGetCurrentTenantId(out var tenantId))
        {
            return;
        }

        // A declined or dismissed dialog ends the action without touching any state.
        var confirmed = await ConfirmShowPassword(client);
        if (!confirmed)
        {
            return;
        }

        // Runs inside RunClientActionAsync, so the row's Reveal and Delete buttons show as busy
        // during decryption, and any exception becomes an error alert.
        await RunClientActionAsync(client, async () =>
        {
            var password = await ApiBasicAuthTenantClientWebAppService.DecryptPasswordAsync(
                client.Id,
                tenantId);

            // The service returns null when it cannot supply the password; this is shown as an
            // error and the current display is left unchanged.
            if (password is null)
            {
                _errors = [$"Failed to load password for '{client.Name}'."];
                return;
            }

            _visiblePassword = password;
            _visiblePasswordClientName = client.Name;
            _visiblePasswordClientId = client.Id;
            // Example: if the counter is 6, this reveal makes it 7 and starts a timer that will
            // clear only if the counter is still 7. A second reveal two seconds later makes it 8,
            // so the first timer finds 8, does nothing, and the second one clears four seconds
            // after its own reveal.
            _passwordDisplayVersion++;
            // The clear is deliberately not awaited, so the action finishes and the busy state is
            // released while the timer runs in the background.
            _ = ClearVisiblePasswordAsync(_passwordDisplayVersion);
        });
    }

    /// <summary>
    /// Deletes a client after the same tenant check and confirmation pattern used by ShowPassword.
    /// </summary>
    private async Task DeleteClient(ApiBasicAuthTenantListItem client)
    {
        if (!TryGetCurrentTenantId(out var tenantId))
        {
            return;
        }

        var confirmed = await ConfirmDelete(client);
        if (!confirmed)
        {
            return;
        }

        await RunClientActionAsync(client, async () =>
        {
            // A false result means the service did not delete the client; the list is then left as
            // it was and not reloaded.
            var deleted = await ApiBasicAuthTenantClientWebAppService.DeleteAsync(client.Id, tenantId);
            if (!deleted)
            {
                _errors = [$"Failed to delete API basic authentication client '{client.Name}'."];
                return;
            }

            // The list is fetched again from the service, not edited locally, so counts and grid
            // match what the service now holds. LoadClients clears _errors itself at its start.
            await LoadClients();

            // If the password on screen belongs to the deleted client, it is hidden at once
            // instead of waiting for the timer.
            if (_visiblePasswordClientId == client.Id)
            {
                ClearVisiblePassword();
            }

            // The success message is set last because LoadClients does not touch _successMessage
            // and RunClientActionAsync cleared it at the start of the action.
            _successMessage = $"'{client.Name}' has been deleted.";
        });
    }

    private async Task<bool> ConfirmShowPassword(ApiBasicAuthTenantListItem client)
    {
        return await ConfirmAction(
            "Reveal password",
            $"Reveal password for '{client.Name}'?",
            "The password will be visible briefly on this page.",
            "Reveal",
            "btn-warning",
            "eye");
    }

    private async Task<bool> ConfirmDelete(ApiBasicAuthTenantListItem client)
    {
        return await ConfirmAction(
            "Delete API basic authentication client",
            $"Delete '{client.Name}'?",
            "This removes the API basic authentication client for the active tenant.",
            "Delete",
            "btn-danger",
            "trash");
    }

    /// <summary>
    /// Shared helper for both confirmations. The strings are passed by name as the dialog
    /// component's parameters, so each key must match a parameter of VPConfirmDialog.
    /// </summary>
    private async Task<bool> ConfirmAction(
        string title,
        string message,
        string detail,
        string confirmText,
        string confirmButtonClass,
        string confirmIcon)
    {
        // Backdrop clicks are allowed to close the dialog, which is one way the user can dismiss
        // it without choosing either button.
        var result = await VPDialogService.OpenAsync<VPConfirmDialog>(
            title,
            new Dictionary<string, object?>
            {
                ["Message"] = message,
                ["Detail"] = detail,
                ["ConfirmText"] = confirmText,
                ["ConfirmButtonClass"] = confirmButtonClass,
                ["ConfirmIcon"] = confirmIcon
            },
            new VPDialogOptions
            {
                SizeCssClass = "modal-sm",
                CloseOnBackdropClick = true
            });

        // Only a boxed true counts as confirmation; null, false or any other result is treated as
        // declined.
        return result is true;
    }

    /// <summary>
    /// Wraps a row action: it marks the row busy, clears old feedback, and turns exceptions into a
    /// single error message, so callers only write the service call and its result handling.
    /// </summary>
    private async Task RunClientActionAsync(ApiBasicAuthTenantListItem client, Func<Task> action)
    {
        // Setting this before the await makes the row's buttons render as busy while the action
        // runs.
        _actionClientId = client.Id;
        _errors = [];
        _successMessage = null;

        try
        {
            // Nested work such as LoadClients may itself set _errors; an exception that escapes
            // the action replaces them with its own message.
            await action();
        }
        catch (Exception ex)
        {
            _errors = [ex.Message];
        }
        finally
        {
            // Reset in finally, so the row never stays busy after a failure.
            _actionClientId = null;
        }
    }

    /// <summary>
    /// Navigates back through the browser's history via JS interop instead of to a fixed route, so
    /// the user returns to whatever page they came from.
    /// </summary>
    private async Task GoBackAsync()
    {
        await JSRuntime.InvokeVoidAsync("history.back");
    }

    /// <summary>
    /// Returns the active tenant id for row actions. When there is none, it resets the page into
    /// the no-tenant state, like the missing-tenant branch of LoadClients, and returns false.
    /// </summary>
    private bool TryGetCurrentTenantId(out string tenantId)
    {
        // An uninitialized context yields null, which the blank check below treats the same as an
        // empty or whitespace id.
        tenantId = CurrentTenantContext.IsInitialized
            ? CurrentTenantContext.TenantId!
            : null!;

        if (!string.IsNullOrWhiteSpace(tenantId))
        {
            return true;
        }

        // The errors are also cleared so that the tenant warning is the only message shown.
        _tenantIsMissing = true;
        _activeTenantId = null;
        _clients = [];
        _errors = [];
        ClearVisiblePassword();
        return false;
    }

    /// <summary>
    /// Compares against the single _actionClientId, so at most one row's buttons are busy at a
    /// time.
    /// </summary>
    private bool IsItemBusy(ApiBasicAuthTenantListItem client) => _actionClientId == client.Id;

    /// <summary>
    /// Background timer started by ShowPassword; four seconds after a reveal, it hides the password
    /// only if no later reveal or clear has happened since.
    /// </summary>
    private async Task ClearVisiblePasswordAsync(int displayVersion)
    {
        await Task.Delay(TimeSpan.FromSeconds(4));

        // A mismatch means the display has changed since this timer started, whether by a new
        // reveal, a manual close, a delete or a tenant reset, so this timer must not clear it.
        if (_passwordDisplayVersion != displayVersion)
        {
            return;
        }

        ClearVisiblePassword();
        // This runs after the delay, outside any UI event, so the re-render is requested through
        // InvokeAsync on the renderer's context; without it the cleared password would stay
        // visible until the next event.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Hides the password synchronously. Incrementing the counter also cancels any pending delayed
    /// clear, because its version will no longer match.
    /// </summary>
    private void ClearVisiblePassword()
    {
        _visiblePassword = null;
        _visiblePasswordClientName = null;
        _visiblePasswordClientId = null;
        _passwordDisplayVersion++;
    }

    /// <summary>
    /// Builds the page markup in this order: title, header actions, alerts (success, password,
    /// errors, tenant warning), then, only when a tenant is present, the summary cards and the
    /// grid. Each call's sequence number is a fixed constant tied to its place in the code, which
    /// the renderer uses to diff consecutive renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sets the browser tab title through the PageTitle component.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "API basic authentication clients")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "container-fluid vp-admin-page api-basic-auth-tenant-clients-page");
        // The attribute is added with no value; its name alone is what the page's markup carries.
        builder.AddAttribute(6, ScopeAttribute);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "page-title-head vp-admin-page-title api-basic-auth-tenant-clients-page-title d-flex align-items-center gap-2 mb-3");
        builder.AddAttribute(9, ScopeAttribute);
        builder.AddMarkupContent(10,
            "<div class=\"flex-grow-1\" b-iqth275vqe><h4 class=\"page-main-title mb-0\" b-iqth275vqe>API Basic Authentication Clients</h4>\n" +
            "<div class=\"text-muted small\" b-iqth275vqe>\nManage API basic authentication clients for the active tenant.\n</div></div>\n\n");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "vp-admin-page-actions api-basic-auth-tenant-clients-page-actions");
        builder.AddAttribute(13, ScopeAttribute);

        // The Back link keeps href "#" for link styling, while the default click is prevented so
        // that GoBackAsync alone decides where to go.
        builder.OpenElement(14, "a");
        builder.AddAttribute(15, "href", "#");
        builder.AddAttribute(16, "class", "btn btn-light btn-sm");
        builder.AddAttribute(17, "title", "Go back");
        builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoBackAsync));
        builder.AddEventPreventDefaultAttribute(19, "onclick", true);
        builder.AddAttribute(20, ScopeAttribute);
        builder.AddMarkupContent(21, "<i class=\"ti ti-arrow-left me-1\" aria-hidden=\"true\" b-iqth275vqe></i>\nBack\n");
        builder.CloseElement();
        builder.AddMarkupContent(22, "\n\n");
        // The New Client link is static markup that navigates to the add route directly, without a
        // handler on this page.
        builder.AddMarkupContent(23,
            "<a href=\"/admin/blazor/api-basic-auth-tenant-client/add\" class=\"btn btn-success btn-sm\" title=\"Create a new API client\" b-iqth275vqe>" +
            "<i class=\"ti ti-plus me-1\" aria-hidden=\"true\" b-iqth275vqe></i>\nNew Client\n</a>\n\n");

        // The Refresh button calls LoadClients directly, so it also clears errors and re-checks
        // the tenant; it shows as busy while _isLoading is true.
        builder.OpenComponent<VPButton>(24);
        builder.AddComponentParameter(25, "Icon", "refresh");
        builder.AddComponentParameter(26, "Text", "Refresh");
        builder.AddComponentParameter(27, "Class", "btn-light btn-sm");
        builder.AddComponentParameter(28, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, LoadClients));
        builder.AddComponentParameter(29, "IsBusy", _isLoading);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        // The success alert can be closed by the user; closing only clears the message field, and
        // the event callback then triggers the re-render.
        if (!string.IsNullOrEmpty(_successMessage))
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "vp-admin-alerts api-basic-auth-tenant-clients-alerts");
            builder.AddAttribute(32, ScopeAttribute);
            builder.OpenComponent<VPAlert>(33);
            builder.AddComponentParameter(34, "AlertStyle", VPAlertStyle.Success);
            builder.AddComponentParameter(35, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(36, "AllowClose", true);
            builder.AddComponentParameter(37, "Close", EventCallback.Factory.Create(this, () => { _successMessage = null; }));
            builder.AddAttribute(38, "ChildContent", (RenderFragment)(content => content.AddContent(39, _successMessage)));
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The password alert renders whenever _visiblePassword is non-empty, so both the
        // four-second timer and the close button remove it by clearing that field.
        if (!string.IsNullOrEmpty(_visiblePassword))
        {
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "vp-admin-alerts api-basic-auth-tenant-clients-alerts");
            builder.AddAttribute(42, ScopeAttribute);
            builder.OpenComponent<VPAlert>(43);
            builder.AddComponentParameter(44, "AlertStyle", VPAlertStyle.Warning);
            builder.AddComponentParameter(45, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(46, "AllowClose", true);
            // Closing the alert calls ClearVisiblePassword, which also bumps the version so the
            // pending timer does nothing.
            builder.AddComponentParameter(47, "Close", EventCallback.Factory.Create(this, ClearVisiblePassword));
            builder.AddAttribute(48, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(49, "div");
                content.AddAttribute(50, "class", "api-basic-auth-password-alert");
                content.AddAttribute(51, ScopeAttribute);

                content.OpenElement(52, "span");
                content.AddAttribute(53, ScopeAttribute);
                content.AddContent(54, "Password for ");
                content.OpenElement(55, "strong");
                content.AddAttribute(56, ScopeAttribute);
                content.AddContent(57, _visiblePasswordClientName);
                content.CloseElement();
                content.AddContent(58, ":");
                content.CloseElement();

                content.AddMarkupContent(59, "\n");

                content.OpenElement(60, "code");
                content.AddAttribute(61, "class", "api-basic-auth-password-value");
                content.AddAttribute(62, ScopeAttribute);
                // The password is added as text content, not markup, so the renderer escapes it.
                content.AddContent(63, _visiblePassword);
                content.CloseElement();

                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Errors cannot be dismissed; they stay until the next action or refresh resets _errors.
        if (_errors.Any())
        {
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "vp-admin-alerts api-basic-auth-tenant-clients-alerts");
            builder.AddAttribute(66, ScopeAttribute);
            builder.OpenComponent<VPAlert>(67);
            builder.AddComponentParameter(68, "AlertStyle", VPAlertStyle.Danger);
            builder.AddComponentParameter(69, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(70, "AllowClose", false);
            builder.AddAttribute(71, "ChildContent", (RenderFragment)(content =>
            {
                // The same sequence numbers repeat for each error, which the renderer accepts for
                // elements produced inside a loop.
                foreach (var error in _errors)
                {
                    content.OpenElement(72, "div");
                    content.AddAttribute(73, ScopeAttribute);
                    content.AddContent(74, error);
                    content.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The tenant warning and the main content are mutually exclusive, since they branch on the
        // same flag.
        if (_tenantIsMissing)
        {
            builder.OpenComponent<VPAlert>(75);
            builder.AddComponentParameter(76, "AlertStyle", VPAlertStyle.Warning);
            builder.AddComponentParameter(77, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(78, "AllowClose", false);
            builder.AddAttribute(79, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(80, "\nAn active tenant must be selected before managing API basic authentication clients.\n")));
            builder.CloseComponent();
        }

        if (!_tenantIsMissing)
        {
            builder.OpenElement(81, "section");
            builder.AddAttribute(82, "class", "vp-admin-surface api-basic-auth-tenant-clients-overview");
            builder.AddAttribute(83, ScopeAttribute);
            builder.AddMarkupContent(84,
                "<div class=\"vp-admin-section-head api-basic-auth-tenant-clients-section-head\" b-iqth275vqe>" +
                "<div class=\"vp-admin-section-icon\" b-iqth275vqe><i class=\"ti ti-key\" aria-hidden=\"true\" b-iqth275vqe></i></div>\n" +
                "<div b-iqth275vqe><h5 class=\"vp-admin-section-title\" b-iqth275vqe>Tenant client access</h5>\n" +
                "<p class=\"vp-admin-section-description\" b-iqth275vqe>\nReview API basic authentication clients and manage credentials for the active tenant.\n</p></div></div>\n\n");

            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "vp-admin-value-grid api-basic-auth-tenant-clients-value-grid");
            builder.AddAttribute(87, ScopeAttribute);

            builder.OpenElement(88, "div");
            builder.AddAttribute(89, "class", "vp-admin-value-card vp-admin-value-accent");
            builder.AddAttribute(90, ScopeAttribute);
            builder.AddMarkupContent(91, "<span b-iqth275vqe>Total</span>\n");
            builder.OpenElement(92, "strong");
            builder.AddAttribute(93, ScopeAttribute);
            // Counts the whole loaded list, not the rows left after grid filtering or paging.
            builder.AddContent(94, _clients.Count);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(95, "\n");

            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "vp-admin-value-card");
            builder.AddAttribute(98, ScopeAttribute);
            builder.AddMarkupContent(99, "<span b-iqth275vqe>Passwords visible</span>\n");
            builder.OpenElement(100, "strong");
            builder.AddAttribute(101, ScopeAttribute);
            // Reports only whether a password is currently on screen, not how many.
            builder.AddContent(102, string.IsNullOrEmpty(_visiblePassword) ? "No" : "Yes");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(103, "\n");

            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "vp-admin-value-card");
            builder.AddAttribute(106, ScopeAttribute);
            builder.AddMarkupContent(107, "<span b-iqth275vqe>Tenant</span>\n");
            builder.OpenElement(108, "strong");
            builder.AddAttribute(109, ScopeAttribute);
            // Shows "-" when no tenant id has been captured.
            builder.AddContent(110, _activeTenantId ?? "-");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(111, "section");
            builder.AddAttribute(112, "class", "vp-admin-surface vp-admin-grid-surface api-basic-auth-tenant-clients-grid-surface");
            builder.AddAttribute(113, ScopeAttribute);

            builder.OpenElement(114, "div");
            builder.AddAttribute(115, "class", "vp-admin-grid-head api-basic-auth-tenant-clients-grid-head");
            builder.AddAttribute(116, ScopeAttribute);
            builder.AddMarkupContent(117,
                "<div b-iqth275vqe><h5 class=\"vp-admin-section-title\" b-iqth275vqe>API basic authentication clients</h5>\n" +
                "<p class=\"vp-admin-section-description\" b-iqth275vqe>\nManage the API username, client ID, and linked entity metadata for this tenant.\n</p></div>\n\n");

            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "class", "api-basic-auth-tenant-clients-grid-count");
            builder.AddAttribute(120, ScopeAttribute);
            builder.OpenElement(121, "strong");
            builder.AddAttribute(122, ScopeAttribute);
            builder.AddContent(123, _clients.Count);
            builder.CloseElement();
            builder.AddMarkupContent(124, "\n");
            builder.AddMarkupContent(125, "<span b-iqth275vqe>clients</span>");
            builder.CloseElement();

            builder.CloseElement();
            builder.AddMarkupContent(126, "\n\n");

            // The grid pages, sorts and filters in memory over _clients. Filters are
            // case-insensitive and combined with AND across columns.
            builder.OpenComponent<RadzenDataGrid<ApiBasicAuthTenantListItem>>(127);
            builder.AddComponentParameter(128, "Data", _clients);
            builder.AddComponentParameter(129, "Count", _clients.Count);
            builder.AddComponentParameter(130, "IsLoading", _isLoading);
            builder.AddComponentParameter(131, "AllowFiltering", true);
            builder.AddComponentParameter(132, "AllowSorting", true);
            builder.AddComponentParameter(133, "AllowPaging", true);
            builder.AddComponentParameter(134, "AllowColumnResize", true);
            builder.AddComponentParameter(135, "GridLines", DataGridGridLines.Both);
            builder.AddComponentParameter(136, "FilterCaseSensitivity", FilterCaseSensitivity.CaseInsensitive);
            builder.AddComponentParameter(137, "LogicalFilterOperator", LogicalFilterOperator.And);
            // The initial page size of 20 matches one of the pager options.
            builder.AddComponentParameter(138, "PageSize", 20);
            builder.AddComponentParameter(139, "PageSizeOptions", _pageSizeOptions);
            builder.AddComponentParameter(140, "EmptyText", "No API basic authentication clients found");
            builder.AddComponentParameter(141, "Class", "api-basic-auth-tenant-clients-grid");
            // Columns with a Property can be sorted and filtered by that field; the Password and
            // actions columns have no Property and switch both off.
            builder.AddAttribute(142, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<RadzenDataGridColumn<ApiBasicAuthTenantListItem>>(143);
                columns.AddComponentParameter(144, "Property", "Name");
                columns.AddComponentParameter(145, "Title", "Name");
                columns.AddComponentParameter(146, "Width", "180px");
                columns.AddAttribute(147, "Template", (RenderFragment<ApiBasicAuthTenantListItem>)(client => cell =>
                {
                    cell.OpenElement(148, "span");
                    cell.AddAttribute(149, "class", "api-basic-auth-text-preview api-basic-auth-name");
                    cell.AddAttribute(150, "title", client.Name);
                    cell.AddAttribute(151, ScopeAttribute);
                    cell.AddContent(152, client.Name);
                    cell.CloseElement();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(153, "\n\n");

                columns.OpenComponent<RadzenDataGridColumn<ApiBasicAuthTenantListItem>>(154);
                columns.AddComponentParameter(155, "Property", "Username");
                columns.AddComponentParameter(156, "Title", "Username");
                columns.AddComponentParameter(157, "Width", "180px");
                columns.AddAttribute(158, "Template", (RenderFragment<ApiBasicAuthTenantListItem>)(client => cell =>
                {
                    cell.OpenElement(159, "span");
                    cell.AddAttribute(160, "class", "api-basic-auth-text-preview");
                    cell.AddAttribute(161, "title", client.Username);
                    cell.AddAttribute(162, ScopeAttribute);
                    cell.AddContent(163, client.Username);
                    cell.CloseElement();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(164, "\n\n");

                // No password data is in the list; this column only holds the Reveal button, which
                // decrypts on demand through ShowPassword.
                columns.OpenComponent<RadzenDataGridColumn<ApiBasicAuthTenantListItem>>(165);
                columns.AddComponentParameter(166, "Title", "Password");
                columns.AddComponentParameter(167, "Width", "110px");
                columns.AddComponentParameter(168, "Sortable", false);
                columns.AddComponentParameter(169, "Filterable", false);
                columns.AddAttribute(170, "Template", (RenderFragment<ApiBasicAuthTenantListItem>)(client => cell =>
                {
                    cell.OpenComponent<VPButton>(171);
                    cell.AddComponentParameter(172, "Icon", "eye");
                    cell.AddComponentParameter(173, "Text", "Reveal");
                    cell.AddComponentParameter(174, "Title", "Reveal password");
                    cell.AddComponentParameter(175, "aria-label", $"Reveal password for {client.Name}");
                    cell.AddComponentParameter(176, "Class", "btn-light btn-sm");
                    // The lambda captures this row's client, so each button acts on its own row.
                    cell.AddComponentParameter(177, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowPassword(client)));
                    cell.AddComponentParameter(178, "IsBusy", IsItemBusy(client));
                    cell.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(179, "\n\n");

                columns.OpenComponent<RadzenDataGridColumn<ApiBasicAuthTenantListItem>>(180);
                columns.AddComponentParameter(181, "Property", "ClientId");
                columns.AddComponentParameter(182, "Title", "Client ID");
                columns.AddComponentParameter(183, "Width", "160px");
                columns.AddAttribute(184, "Template", (RenderFragment<ApiBasicAuthTenantListItem>)(client => cell =>
                {
                    cell.OpenElement(185, "span");
                    cell.AddAttribute(186, "class", "api-basic-auth-text-preview api-basic-auth-mono");
                    cell.AddAttribute(187, "title", client.ClientId);
                    cell.AddAttribute(188, ScopeAttribute);
                    cell.AddContent(189, client.ClientId);
                    cell.CloseElement();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(190, "\n\n");

                columns.OpenComponent<RadzenDataGridColumn<ApiBasicAuthTenantListItem>>(191);
                columns.AddComponentParameter(192, "Property", "EntityId");
                columns.AddComponentParameter(193, "Title", "Entity ID");
                columns.AddComponentParameter(194, "Width", "160px");
                columns.AddAttribute(195, "Template", (RenderFragment<ApiBasicAuthTenantListItem>)(client => cell =>
                {
                    cell.OpenElement(196, "span");
                    cell.AddAttribute(197, "class", "api-basic-auth-text-preview api-basic-auth-mono");
                    cell.AddAttribute(198, "title", client.EntityId);
                    cell.AddAttribute(199, ScopeAttribute);
                    cell.AddContent(200, client.EntityId);
                    cell.CloseElement();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(201, "\n\n");

                columns.OpenComponent<RadzenDataGridColumn<ApiBasicAuthTenantListItem>>(202);
                columns.AddComponentParameter(203, "Property", "EntityName");
                columns.AddComponentParameter(204, "Title", "Entity name");
                columns.AddComponentParameter(205, "Width", "180px");
                columns.AddAttribute(206, "Template", (RenderFragment<ApiBasicAuthTenantListItem>)(client => cell =>
                {
                    cell.OpenElement(207, "span");
                    cell.AddAttribute(208, "class", "api-basic-auth-text-preview");
                    cell.AddAttribute(209, "title", client.EntityName);
                    cell.AddAttribute(210, ScopeAttribute);
                    cell.AddContent(211, client.EntityName);
                    cell.CloseElement();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(212, "\n\n");

                // Actions column: the edit link navigates by the client's numeric Id, and the
                // delete button goes through the confirmation flow.
                columns.OpenComponent<RadzenDataGridColumn<ApiBasicAuthTenantListItem>>(213);
                columns.AddComponentParameter(214, "Title", "");
                columns.AddComponentParameter(215, "Width", "88px");
                columns.AddComponentParameter(216, "Sortable", false);
                columns.AddComponentParameter(217, "Filterable", false);
                columns.AddAttribute(218, "Template", (RenderFragment<ApiBasicAuthTenantListItem>)(client => cell =>
                {
                    cell.OpenElement(219, "div");
                    cell.AddAttribute(220, "class", "api-basic-auth-actions");
                    cell.AddAttribute(221, ScopeAttribute);

                    cell.OpenElement(222, "a");
                    cell.AddAttribute(223, "href", $"/admin/blazor/api-basic-auth-tenant-client/edit/{client.Id}");
                    cell.AddAttribute(224, "class", "btn btn-light btn-sm");
                    cell.AddAttribute(225, "title", "Edit client");
                    cell.AddAttribute(226, "aria-label", $"Edit {client.Name}");
                    cell.AddAttribute(227, ScopeAttribute);
                    cell.AddMarkupContent(228, "<i class=\"ti ti-edit\" aria-hidden=\"true\" b-iqth275vqe></i>");
                    cell.CloseElement();
                    cell.AddMarkupContent(229, "\n\n");

                    cell.OpenComponent<VPButton>(230);
                    cell.AddComponentParameter(231, "Icon", "trash");
                    cell.AddComponentParameter(232, "Title", "Delete");
                    cell.AddComponentParameter(233, "aria-label", $"Delete {client.Name}");
                    cell.AddComponentParameter(234, "Class", "btn-danger btn-sm");
                    // Shares the busy state with the Reveal button in the same row, since both
                    // read IsItemBusy.
                    cell.AddComponentParameter(235, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteClient(client)));
                    cell.AddComponentParameter(236, "IsBusy", IsItemBusy(client));
                    cell.CloseComponent();

                    cell.CloseElement();
                }));
                columns.CloseComponent();
            }));
            // Stores the rendered grid instance so that LoadClients can call Reload on it after
            // fetching new data.
            builder.AddComponentReferenceCapture(237, value => _clientsGrid = (RadzenDataGrid<ApiBasicAuthTenantListItem>)value);
            builder.CloseComponent();

            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
