/*
 * Shows the workspace setup page, where a user with an active tenant picks an example data package
 * to seed into that tenant or skips seeding. On initialization LoadDefinition reads the tenant
 * from the current base context and asks the seed service for startup definitions; when there are
 * none it sends the browser straight to the start page. InjectSeed and SkipSeed share the
 * _isInjecting flag, so only one seed action runs at a time, and on success both reload the start
 * page or keep the service's errors for display. BuildRenderTree picks one state in order:
 * loading, errors, then the definition cards.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models.TenantSeed;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantSeed;

/// <summary>
/// Requires an authenticated user; stream rendering lets the loading markup reach the browser
/// before OnInitializedAsync completes.
/// </summary>
[Authorize]
[StreamRendering(true)]
[Layout(typeof(TenantSeedLayout))]
[Route("/admin/blazor/tenant-seed")]
public class TenantSeedIntro : PelveTixAdminPageBase
{
    [Inject] protected ICurrentBaseContext CurrentBaseContext { get; set; } = default!;
    [Inject] protected TenantSeedInjectionWebAppService TenantSeedInjectionWebAppService { get; set; } = default!;
    [Inject] protected NavigationManager NavigationManager { get; set; } = default!;
    [Inject] protected HomePageHelper HomePageHelper { get; set; } = default!;

    private List<TenantSeedDefinitionModel> _definitions = [];
    private List<string> _errors = [];
    /// <summary>
    /// Set once in LoadDefinition and reused by InjectSeed and SkipSeed, which refuse to act while
    /// it is blank.
    /// </summary>
    private string? _activeTenantId;
    /// <summary>
    /// Identifies which card's button shows as busy during an injection; cleared in InjectSeed's
    /// finally block.
    /// </summary>
    private Guid? _selectedDefinitionId;
    private bool _isLoading;
    private bool _isInjecting;

    protected override async Task OnInitializedAsync()
    {
        await LoadDefinition();
    }

    private async Task LoadDefinition()
    {
        _isLoading = true;
        // Clearing old errors first means a retry from the error state starts clean.
        _errors = [];

        try
        {
            // Yielding before the work lets the first render, with _isLoading set, be streamed out
            // so the spinner shows while definitions load.
            await Task.Yield();

            // Without an initialized context or a tenant id the page stops with an error, and
            // _activeTenantId stays unset so the seed and skip actions do nothing.
            if (!CurrentBaseContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentBaseContext.TenantId))
            {
                _errors = ["An active tenant is required before workspace setup can continue."];
                return;
            }

            _activeTenantId = CurrentBaseContext.TenantId;
            _definitions = TenantSeedInjectionWebAppService.GetStartupDefinitions(_activeTenantId);

            if (_definitions.Count == 0)
            {
                // No seed-data packages are available for this tenant; continue
                // to the application start page.
                NavigateToStartPage();
                return;
            }
        }
        catch (Exception ex) when (ex is not NavigationException)
        {
            // The filter above lets NavigationException propagate, because NavigateTo can raise it
            // while the page is still rendering on the server and the redirect must not be shown
            // as an error message.
            _definitions = [];
            _errors = [ex.Message];
        }
        finally
        {
            // Runs on every path, including the early returns, so the page never stays in the
            // loading state.
            _isLoading = false;
        }
    }

    private async Task InjectSeed(Guid tenantSeedDefinitionId)
    {
        // Ignores clicks while another action is running, ids not among the loaded definitions,
        // and calls made before a tenant was found; a second click during an injection returns
        // here without effect.
        if (_isInjecting || _definitions.All(x => x.Id != tenantSeedDefinitionId) || string.IsNullOrWhiteSpace(_activeTenantId))
        {
            return;
        }

        _isInjecting = true;
        _selectedDefinitionId = tenantSeedDefinitionId;
        _errors = [];

        try
        {
            // Yields so the busy state (disabled buttons, spinner on the chosen card) can render
            // before the synchronous Inject call runs.
            await Task.Yield();

            var result = TenantSeedInjectionWebAppService.Inject(_activeTenantId!, tenantSeedDefinitionId);
            // On failure the service's errors switch the page to the error branch, whose Try again
            // button reloads the definitions.
            if (!result.Success)
            {
                _errors = result.Errors;
                return;
            }

            // Reached only after a successful injection; the forced reload leaves this page.
            NavigateToStartPage();
        }
        catch (Exception ex)
        {
            _errors = [ex.Message];
        }
        finally
        {
            // Both values are reset after navigation, failure or an exception, so the buttons
            // become usable again if the page stays.
            _isInjecting = false;
            _selectedDefinitionId = null;
        }
    }

    private async Task SkipSeed()
    {
        // Same guard as InjectSeed without the definition check, since Skip takes only the tenant
        // id; _selectedDefinitionId is not set, so no card shows a spinner.
        if (_isInjecting || string.IsNullOrWhiteSpace(_activeTenantId))
        {
            return;
        }

        _isInjecting = true;
        _errors = [];

        try
        {
            await Task.Yield();

            var result = TenantSeedInjectionWebAppService.Skip(_activeTenantId!);
            if (!result.Success)
            {
                _errors = result.Errors;
                return;
            }

            NavigateToStartPage();
        }
        catch (Exception ex)
        {
            _errors = [ex.Message];
        }
        finally
        {
            _isInjecting = false;
        }
    }

    private void NavigateToStartPage()
    {
        // Turns an app-relative path into a root-relative one, for example "~/admin/home" becomes
        // "/admin/home"; a path without "~/" passes through unchanged.
        var startPage = HomePageHelper.GetStartPage().Replace("~/", "/", StringComparison.Ordinal);
        // Passing true forces a full browser load instead of in-app routing.
        NavigationManager.NavigateTo(startPage, true);
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(2, "Set up your workspace");
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n\r\n");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "container-fluid vp-admin-page tenant-seed-intro-page");
        __builder.AddAttribute(6, "b-cf2an0zbn3");
        __builder.AddMarkupContent(7, "<div class=\"page-title-head vp-admin-page-title d-flex align-items-center gap-2 mb-3\" b-cf2an0zbn3><div class=\"flex-grow-1\" b-cf2an0zbn3><h4 class=\"page-main-title mb-0\" b-cf2an0zbn3>Set up your workspace</h4>\r\n            <div class=\"text-muted small\" b-cf2an0zbn3>Choose the example data that best matches how you want to get started.</div></div></div>");

        // Exactly one state renders in this order; when none applies, as after a redirect with no
        // definitions, only the heading shows.
        if (_isLoading)
        {
            __builder.AddMarkupContent(8, "<section class=\"vp-admin-surface tenant-seed-state-surface\" b-cf2an0zbn3><div class=\"tenant-seed-loading\" role=\"status\" aria-live=\"polite\" b-cf2an0zbn3><span class=\"spinner-border spinner-border-sm me-2\" aria-hidden=\"true\" b-cf2an0zbn3></span>\r\n                Loading available setup data...\r\n            </div></section>");
        }
        else if (_errors.Count > 0)
        {
            __builder.OpenElement(9, "section");
            __builder.AddAttribute(10, "class", "vp-admin-surface tenant-seed-state-surface");
            __builder.AddAttribute(11, "b-cf2an0zbn3");
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "vp-admin-alerts");
            __builder.AddAttribute(14, "b-cf2an0zbn3");
            __builder.OpenComponent<VPAlert>(15);
            __builder.AddComponentParameter(16, "AlertStyle", VPAlertStyle.Danger);
            __builder.AddComponentParameter(17, "Variant", VPAlertVariant.Flat);
            __builder.AddComponentParameter(18, "AllowClose", false);
            __builder.AddAttribute(19, "ChildContent", (RenderFragment)(alertBuilder =>
            {
                // Each error gets its own line inside a single alert that cannot be closed.
                foreach (var error in _errors)
                {
                    alertBuilder.OpenElement(20, "div");
                    alertBuilder.AddAttribute(21, "b-cf2an0zbn3");
                    alertBuilder.AddContent(22, error);
                    alertBuilder.CloseElement();
                }
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\r\n\r\n            ");
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "tenant-seed-state-actions");
            __builder.AddAttribute(26, "b-cf2an0zbn3");
            __builder.OpenComponent<VPButton>(27);
            __builder.AddComponentParameter(28, "Text", "Try again");
            __builder.AddComponentParameter(29, "Icon", "refresh");
            __builder.AddComponentParameter(30, "Class", "btn-primary");
            // Try again calls LoadDefinition, which clears the errors and repeats the tenant check
            // and definition lookup.
            __builder.AddComponentParameter(31, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, LoadDefinition));
            __builder.AddComponentParameter(32, "IsBusy", _isLoading);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        else if (_definitions.Count > 0)
        {
            __builder.OpenElement(33, "section");
            __builder.AddAttribute(34, "class", "vp-admin-surface tenant-seed-choice-surface");
            __builder.AddAttribute(35, "b-cf2an0zbn3");
            __builder.AddMarkupContent(36, "<div class=\"tenant-seed-choice-intro\" b-cf2an0zbn3><div class=\"tenant-seed-choice-icon\" aria-hidden=\"true\" b-cf2an0zbn3><i class=\"ti ti-sparkles\" b-cf2an0zbn3></i></div>\r\n                <div b-cf2an0zbn3><h5 class=\"vp-admin-section-title\" b-cf2an0zbn3>Start with example data</h5>\r\n                    <p class=\"vp-admin-section-description\" b-cf2an0zbn3>\r\n                        Your workspace is ready. Select the package below to populate it with useful starting data.\r\n                    </p></div></div>");

            // Cards render in the order the service returned the definitions.
            for (var index = 0; index < _definitions.Count; index++)
            {
                var definition = _definitions[index];

                __builder.OpenElement(37, "article");
                __builder.AddAttribute(38, "class", "tenant-seed-card");
                __builder.AddAttribute(39, "b-cf2an0zbn3");
                __builder.OpenElement(40, "div");
                __builder.AddAttribute(41, "class", "tenant-seed-card-image");
                __builder.AddAttribute(42, "b-cf2an0zbn3");
                __builder.OpenElement(43, "img");
                // A blank ImagePath falls back to the default seed image.
                __builder.AddAttribute(44, "src", string.IsNullOrWhiteSpace(definition.ImagePath) ? "/base/images/tenant-seed-default.svg" : definition.ImagePath);
                __builder.AddAttribute(45, "alt");
                __builder.AddAttribute(46, "loading", "lazy");
                __builder.AddAttribute(47, "b-cf2an0zbn3");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(48, "\r\n\r\n                    ");
                __builder.OpenElement(49, "div");
                __builder.AddAttribute(50, "class", "tenant-seed-card-content");
                __builder.AddAttribute(51, "b-cf2an0zbn3");
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", "tenant-seed-card-order");
                __builder.AddAttribute(54, "b-cf2an0zbn3");
                // Shows a one-based position, so the first definition is labelled 1.
                __builder.AddContent(55, index + 1);
                __builder.CloseElement();
                __builder.AddMarkupContent(56, "\r\n                        ");
                __builder.OpenElement(57, "div");
                __builder.AddAttribute(58, "b-cf2an0zbn3");
                __builder.OpenElement(59, "h5");
                __builder.AddAttribute(60, "class", "tenant-seed-card-title");
                __builder.AddAttribute(61, "b-cf2an0zbn3");
                __builder.AddContent(62, definition.Name);
                __builder.CloseElement();

                // The description paragraph is omitted entirely when blank, not rendered empty.
                if (!string.IsNullOrWhiteSpace(definition.Description))
                {
                    __builder.OpenElement(63, "p");
                    __builder.AddAttribute(64, "class", "tenant-seed-card-description");
                    __builder.AddAttribute(65, "b-cf2an0zbn3");
                    __builder.AddContent(66, definition.Description);
                    __builder.CloseElement();
                }

                __builder.AddMarkupContent(67, "<div class=\"tenant-seed-card-meta\" b-cf2an0zbn3><span b-cf2an0zbn3>Example data</span>\r\n                                <span aria-hidden=\"true\" b-cf2an0zbn3>·</span>\r\n                                <span b-cf2an0zbn3>One-time setup</span></div>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(68, "\r\n\r\n                    ");
                __builder.OpenComponent<VPButton>(69);
                __builder.AddComponentParameter(70, "Text", "Use this data");
                __builder.AddComponentParameter(71, "Icon", "arrow-right");
                __builder.AddComponentParameter(72, "Class", "btn-primary");
                // The lambda captures the per-iteration local definition, so each button passes
                // its own Id; capturing the shared loop variable index would see its final value
                // instead.
                __builder.AddComponentParameter(73, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => InjectSeed(definition.Id)));
                // Only the card being injected shows a spinner, while every card button is
                // disabled during any seed action.
                __builder.AddComponentParameter(74, "IsBusy", _isInjecting && _selectedDefinitionId == definition.Id);
                __builder.AddComponentParameter(75, "Disabled", _isInjecting);
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            __builder.OpenElement(76, "div");
            __builder.AddAttribute(77, "class", "tenant-seed-skip-action");
            __builder.AddAttribute(78, "b-cf2an0zbn3");
            __builder.OpenComponent<VPButton>(79);
            __builder.AddComponentParameter(80, "Text", "Skip for now");
            __builder.AddComponentParameter(81, "Class", "btn-light");
            __builder.AddComponentParameter(82, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SkipSeed));
            // Skip is disabled during an injection too, as both actions share the same busy flag.
            __builder.AddComponentParameter(83, "Disabled", _isInjecting);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }
}
