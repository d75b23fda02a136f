/*
 * Renders the right-hand offcanvas sidebar with "System" and "Developer" tabs. On initialization
 * it loads both menus for the current user, tenant and path. It then publishes whether either menu
 * has items through the shared RightSidebarState, and subscribes to that state and to navigation;
 * Dispose removes both handlers. BuildRenderTree emits markup only while RightSidebarState.IsOpen
 * is true, so visibility is driven by that shared state. Each tab and its pane appear only when
 * the matching menu has items.
 */
using System.Security.Claims;
using PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class RightSideBar : ComponentBase, IDisposable
{
    [Inject]
    protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    [Inject]
    protected ICurrentBaseContext CurrentBaseContext { get; set; } = default!;

    [Inject]
    protected AdminMenuWebAppService AdminMenuWebAppService { get; set; } = default!;

    [Inject]
    protected NavigationManager NavigationManager { get; set; } = default!;

    [Inject]
    protected RightSidebarState RightSidebarState { get; set; } = default!;

    protected bool ShowSystemMenu { get; set; }
    protected bool ShowDeveloperMenu { get; set; }

    protected IEnumerable<MenuItem> DeveloperMenu { get; set; } = Array.Empty<MenuItem>();
    protected IEnumerable<MenuItem> SystemMenu { get; set; } = Array.Empty<MenuItem>();

    protected override async Task OnInitializedAsync()
    {
        AuthenticationState authState =
            await AuthenticationStateProvider.GetAuthenticationStateAsync();

        ClaimsPrincipal user = authState.User;
        string tenantId = CurrentBaseContext.IsInitialized ? CurrentBaseContext.TenantId : string.Empty;

        // For an authenticated user with no tenant, the sidebar is hidden and the method returns
        // before subscribing. On this path the instance never reacts to state changes or
        // navigation. Dispose still works here, because removing a handler that was never added
        // does nothing in C#.
        if ((user.Identity?.IsAuthenticated ?? false) && string.IsNullOrWhiteSpace(tenantId))
        {
            RightSidebarState.SetVisible(false);
            return;
        }

        var currentPath = GetCurrentPath();

        // The two menus are fetched one after the other for the same path, and both must finish
        // before visibility is decided.
        var systemSource = await AdminMenuWebAppService.GetMenuAsync(
            "SYSTEM",
            user,
            tenantId,
            currentPath);

        SystemMenu = systemSource;

        var developerSource = await AdminMenuWebAppService.GetMenuAsync(
            "DEVELOPER",
            user,
            tenantId,
            currentPath);

        DeveloperMenu = developerSource;

        ShowSystemMenu = SystemMenu.Any();
        ShowDeveloperMenu = DeveloperMenu.Any();

        // The sidebar counts as visible when at least one menu has items. For example, an empty
        // system menu with two developer items still makes it visible.
        RightSidebarState.SetVisible(ShowSystemMenu || ShowDeveloperMenu);
        RightSidebarState.OnChange += OnSidebarStateChanged;
        NavigationManager.LocationChanged += OnLocationChanged;
    }

    private string GetCurrentPath()
    {
        if (!Uri.TryCreate(NavigationManager.Uri, UriKind.Absolute, out var uri))
        {
            return "/";
        }

        return uri.AbsolutePath;
    }

    /// <summary>
    /// OnChange may be raised outside this component's renderer context, so the re-render is
    /// dispatched through InvokeAsync.
    /// </summary>
    private void OnSidebarStateChanged()
    {
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Any navigation closes the sidebar, so it does not stay open over the next page.
    /// </summary>
    private void OnLocationChanged(object? sender, LocationChangedEventArgs e)
    {
        RightSidebarState.Close();
    }

    public void Dispose()
    {
        RightSidebarState.OnChange -= OnSidebarStateChanged;
        NavigationManager.LocationChanged -= OnLocationChanged;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While the sidebar is closed, no markup is emitted at all.
        if (!RightSidebarState.IsOpen)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "offcanvas offcanvas-end vp-right-sidebar " + (RightSidebarState.IsOpen ? "show" : ""));
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "id", "rightSidebar");
        builder.AddAttribute(4, "b-cg8pkxtsu5");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "offcanvas-body p-0");
        builder.AddAttribute(7, "b-cg8pkxtsu5");

        builder.OpenElement(8, "ul");
        builder.AddAttribute(9, "class", "nav nav-tabs nav-justified");
        builder.AddAttribute(10, "b-cg8pkxtsu5");

        // When the system tab is present, it is always the active one.
        if (ShowSystemMenu)
        {
            builder.AddMarkupContent(11, "<li class=\"nav-item\" b-cg8pkxtsu5><button class=\"nav-link active\" data-bs-toggle=\"tab\" data-bs-target=\"#right-system\" b-cg8pkxtsu5><i class=\"ti ti-settings\" b-cg8pkxtsu5></i></button></li>");
        }

        if (ShowDeveloperMenu)
        {
            builder.OpenElement(12, "li");
            builder.AddAttribute(13, "class", "nav-item");
            builder.AddAttribute(14, "b-cg8pkxtsu5");
            builder.OpenElement(15, "button");
            // The developer tab becomes active only when there is no system tab. For example, an
            // empty system menu with a non-empty developer menu gives "nav-link active".
            builder.AddAttribute(16, "class", "nav-link " + (ShowSystemMenu ? "" : "active"));
            builder.AddAttribute(17, "data-bs-toggle", "tab");
            builder.AddAttribute(18, "data-bs-target", "#right-developer");
            builder.AddAttribute(19, "b-cg8pkxtsu5");
            builder.AddMarkupContent(20, "<i class=\"ti ti-code\" b-cg8pkxtsu5></i>");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.AddMarkupContent(21, "\r\n\r\n            ");

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "tab-content");
        builder.AddAttribute(24, "b-cg8pkxtsu5");

        if (ShowSystemMenu)
        {
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "id", "right-system");
            builder.AddAttribute(27, "class", "tab-pane active");
            builder.AddAttribute(28, "b-cg8pkxtsu5");
            builder.AddMarkupContent(29, "<h3 class b-cg8pkxtsu5>System</h3>\r\n                        ");
            builder.OpenComponent<MenuItems>(30);
            builder.AddComponentParameter(31, "Items", SystemMenu);
            builder.AddComponentParameter(32, "ItemClass", "system-item");
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (ShowDeveloperMenu)
        {
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "id", "right-developer");
            // Follows the same rule as the tab button, so the visible pane always matches the
            // active tab.
            builder.AddAttribute(35, "class", "tab-pane " + (ShowSystemMenu ? "" : "active"));
            builder.AddAttribute(36, "b-cg8pkxtsu5");
            builder.AddMarkupContent(37, "<h3 class b-cg8pkxtsu5>Developer</h3>\r\n                        ");
            // Both panes reuse the MenuItems component with the same "system-item" class; only the
            // items passed to it differ.
            builder.OpenComponent<MenuItems>(38);
            builder.AddComponentParameter(39, "Items", DeveloperMenu);
            builder.AddComponentParameter(40, "ItemClass", "system-item");
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Closes tab-content, then offcanvas-body, then the outer offcanvas div.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
