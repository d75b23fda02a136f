/*
 * Renders the admin topbar by hand: a logo section, then login, logout, auto-login and
 * impersonation links, and an optional right-sidebar toggle. Its data comes from a view model
 * built by the admin UI service from the user, tenant id and current local URL. The model is built
 * at initialization and rebuilt on each navigation, since its return URL follows the location.
 * Sidebar visibility is read from shared state on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using System.Security.Claims;
using PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class Topbar : ComponentBase, IDisposable
{
    /// <summary>
    /// Added as a value-less attribute to every emitted element and inside each raw markup string,
    /// so elements and icons carry the same marker.
    /// </summary>
    private const string ScopeAttribute = "b-nzzzvjm893";

    [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;
    [Inject] private ICurrentBaseContext CurrentBaseContext { get; set; } = default!;
    [Inject] private IAdminUiWebAppService AdminUiWebAppService { get; set; } = default!;
    [Inject] private NavigationManager NavigationManager { get; set; } = default!;

    [Inject] private RightSidebarState RightSidebarState { get; set; } = default!;

    private ClaimsPrincipal _user = new ClaimsPrincipal(new ClaimsIdentity());
    private string _tenantId = string.Empty;
    private TopbarViewModel _model = new TopbarViewModel();

    /// <summary>
    /// Falls back to the key itself when the model carries no translation JSON, so labels such as
    /// "Login" show untranslated rather than empty.
    /// </summary>
    private string T(string key)
        => !string.IsNullOrWhiteSpace(_model.PartialTranslationAreaJson)
            ? TranslationHelper.GetTranslation(_model.PartialTranslationAreaJson, key, CultureInfo.CurrentUICulture.Name)
            : key;

    protected override async Task OnInitializedAsync()
    {
        var authenticationState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        _user = authenticationState.User;
        // Tenant id is left empty when the base context was never initialized, instead of being
        // read from it.
        _tenantId = CurrentBaseContext.IsInitialized ? CurrentBaseContext.TenantId : string.Empty;

        RefreshModel();

        // Handlers are attached after the first model is built; Dispose detaches them so these
        // services stop calling into a removed component.
        RightSidebarState.OnChange += HandleRightSidebarChange;
        NavigationManager.LocationChanged += HandleLocationChanged;
    }

    private void RefreshModel()
        => _model = AdminUiWebAppService.GetTopbarViewModel(_user, _tenantId, GetLocalReturnUrl());

    private string GetLocalReturnUrl()
    {
        // If the current URI cannot be parsed as absolute, the return URL falls back to the site
        // root.
        if (!Uri.TryCreate(NavigationManager.Uri, UriKind.Absolute, out var uri))
        {
            return "/";
        }

        // Only path and query are passed on, keeping the return URL local: an absolute URI with
        // path /admin/x and query ?a=1 yields "/admin/x?a=1".
        return uri.PathAndQuery;
    }

    private void HandleRightSidebarChange()
        => InvokeAsync(StateHasChanged);

    private void HandleLocationChanged(object? sender, Microsoft.AspNetCore.Components.Routing.LocationChangedEventArgs args)
    {
        // The model is rebuilt before re-rendering so the login and logout links get the new
        // return URL.
        RefreshModel();
        InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        RightSidebarState.OnChange -= HandleRightSidebarChange;
        NavigationManager.LocationChanged -= HandleLocationChanged;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Blazor's diff matches frames by sequence number, so each frame keeps a fixed, distinct
        // number: header and outer div 0–5, logo 6–25, action container 26–29, links 30–74,
        // sidebar toggle 75–83.
        builder.OpenElement(0, "header");
        builder.AddAttribute(1, "class", "app-topbar");
        builder.AddAttribute(2, ScopeAttribute);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "container-fluid topbar-menu");
        builder.AddAttribute(5, ScopeAttribute);

        BuildLogoSection(builder);

        builder.AddMarkupContent(26, "\r\n\r\n        ");

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "d-flex align-items-center gap-2");
        builder.AddAttribute(29, ScopeAttribute);

        if (_model.IsAuthenticated)
        {
            // Auto-login and impersonation links appear only for authenticated users, and only
            // when the base context reports that state and the model supplies a URL.
            if (CurrentBaseContext.IsAutoLoginInUse && !string.IsNullOrWhiteSpace(_model.LogoutAndPreventAutoLoginUrl))
            {
                AddTopbarLink(builder, 30, _model.LogoutAndPreventAutoLoginUrl, "ti-logout", T(_model.LogoutAndPreventAutoLoginTranslationKey));
            }

            if (CurrentBaseContext.CanReturnFromImpersonation && !string.IsNullOrWhiteSpace(_model.ImpersonateLoginBackUrl))
            {
                AddTopbarLink(builder, 39, _model.ImpersonateLoginBackUrl, "ti-logout", T("Login Back"));
            }
        }

        // The clear-auto-login link is shown whether or not the user is authenticated.
        if (CurrentBaseContext.IsAutoLoginPrevented && !string.IsNullOrWhiteSpace(_model.ClearAutoLoginUrl))
        {
            AddTopbarLink(builder, 48, _model.ClearAutoLoginUrl, "ti-logout", T("Clear Prevent Auto Login"));
        }

        // At most one of Login or Logout appears, yet each keeps its own sequence range.
        if (!_model.IsAuthenticated)
        {
            if (!string.IsNullOrWhiteSpace(_model.LoginUrl))
            {
                AddTopbarLink(builder, 57, _model.LoginUrl, "ti-login", T("Login"));
            }
        }
        else if (!string.IsNullOrWhiteSpace(_model.LogoutUrl))
        {
            AddTopbarLink(builder, 66, _model.LogoutUrl, "ti-logout", T("Logout"));
        }

        if (RightSidebarState.IsVisible)
        {
            BuildRightSidebarToggle(builder);
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void BuildLogoSection(RenderTreeBuilder builder)
    {
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "d-flex align-items-center gap-2");
        builder.AddAttribute(8, ScopeAttribute);

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "logo-topbar");
        builder.AddAttribute(11, ScopeAttribute);

        builder.OpenElement(12, "a");
        builder.AddAttribute(13, "href", "/admin/blazor/");
        builder.AddAttribute(14, "class", "logo-dark");
        builder.AddAttribute(15, ScopeAttribute);

        builder.OpenElement(16, "span");
        builder.AddAttribute(17, "class", "logo-lg");
        builder.AddAttribute(18, ScopeAttribute);

        builder.OpenElement(19, "img");
        builder.AddAttribute(20, "alt", "image");
        builder.AddAttribute(21, "class", "img-responsive");
        builder.AddAttribute(22, "src", _model.MenuLogoPath);
        builder.AddAttribute(23, ScopeAttribute);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(24, "\r\n\r\n            ");
        builder.AddMarkupContent(25, $"<button class=\"sidenav-toggle-button btn btn-default btn-icon\" {ScopeAttribute}><i class=\"ti ti-menu-4\" {ScopeAttribute}></i></button>");

        builder.CloseElement();
    }

    private void BuildRightSidebarToggle(RenderTreeBuilder builder)
    {
        builder.OpenElement(75, "div");
        builder.AddAttribute(76, "class", "topbar-item right-sidebar");
        builder.AddAttribute(77, ScopeAttribute);

        builder.OpenElement(78, "a");
        builder.AddAttribute(79, "href", "#");
        // The click toggles the shared sidebar state; preventDefault stops the "#" href from
        // navigating.
        builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RightSidebarState.Toggle));
        builder.AddEventPreventDefaultAttribute(81, "onclick", true);
        builder.AddAttribute(82, ScopeAttribute);
        builder.AddMarkupContent(83, $"<i class=\"ti ti-settings-cog\" {ScopeAttribute}></i>");
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Each link takes nine sequence numbers, sequence through sequence+8, which is why callers
    /// pass 30, 39, 48, 57 and 66: the last range ends at 74, just before the sidebar toggle's 75.
    /// </summary>
    private static void AddTopbarLink(RenderTreeBuilder builder, int sequence, string href, string iconClass, string text)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", "topbar-item");
        builder.AddAttribute(sequence + 2, ScopeAttribute);

        builder.OpenElement(sequence + 3, "a");
        builder.AddAttribute(sequence + 4, "href", href);
        // Turns off Blazor enhanced navigation for the link, so following it loads the full page.
        builder.AddAttribute(sequence + 5, "data-enhance-nav", "false");
        builder.AddAttribute(sequence + 6, ScopeAttribute);
        builder.AddMarkupContent(sequence + 7, $"<i class=\"ti {iconClass}\" {ScopeAttribute}></i> ");
        builder.AddContent(sequence + 8, text);
        builder.CloseElement();

        builder.CloseElement();
    }
}
