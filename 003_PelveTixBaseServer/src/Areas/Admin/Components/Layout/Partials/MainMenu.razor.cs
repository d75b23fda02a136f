/*
 * Renders the main side-navigation list for the admin area. OnInitializedAsync fetches the "MAIN"
 * menu once for the current user, tenant and path. It also subscribes to navigation, so later
 * moves re-render and refresh the active classes without fetching again. Rendering walks at most
 * three levels: top items and their children can expand, while grandchildren are always drawn as
 * single links. Open and closed state lives only in this component's key set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class MainMenu : ComponentBase, IDisposable
{
    [Inject]
    protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = null!;
    [Inject]
    protected ICurrentBaseContext CurrentBaseContext { get; set; } = null!;
    [Inject]
    protected AdminMenuWebAppService AdminMenuWebAppService { get; set; } = null!;
    [Inject]
    protected NavigationManager NavigationManager { get; set; } = null!;
    
    /// <summary>
    /// Keys of the items the user has expanded, built by GetKey. Items that share the same label
    /// and href share one entry, so they open and close together.
    /// </summary>
    private readonly HashSet<string> _openItems = [];
    /// <summary>
    /// Stays empty until the menu loads, and stays empty after the early return, in which case
    /// nothing renders.
    /// </summary>
    protected IEnumerable<MenuItem> MenuItems { get; set; } = [];

    protected override async Task OnInitializedAsync()
    {
        var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        var user = authState.User;
        var tenantCode = CurrentBaseContext.IsInitialized ? CurrentBaseContext.TenantId : string.Empty;

        // An authenticated user without a tenant code gets no menu and no navigation subscription.
        // An anonymous user without a tenant still requests the menu with an empty code.
        if (user.Identity?.IsAuthenticated == true && string.IsNullOrWhiteSpace(tenantCode))
        {
            return;
        }

        // The current path is passed only at this single load. IsActive works out activity from
        // the live URI at each render.
        var editorscountConfig = await AdminMenuWebAppService.GetMenuAsync(
            "MAIN",
            user,
            tenantCode,
            GetCurrentPath()
        );
        MenuItems = editorscountConfig;

        NavigationManager.LocationChanged += OnLocationChanged;
    }

    private void OnLocationChanged(object? sender, LocationChangedEventArgs e)
        => InvokeAsync(StateHasChanged);

    /// <summary>
    /// Falls back to "/" when NavigationManager.Uri cannot be parsed as an absolute URI.
    /// </summary>
    private string GetCurrentPath()
    {
        if (!Uri.TryCreate(NavigationManager.Uri, UriKind.Absolute, out var uri))
        {
            return "/";
        }

        return uri.AbsolutePath;
    }

    /// <summary>
    /// Any non-null Children, even an empty collection, makes the item render as an expandable
    /// group.
    /// </summary>
    protected bool HasChildren(MenuItem item)
    {
        return item.Children != null;
    }
    /// <summary>
    /// AlwaysExpanded items stay open whatever the set holds; toggling them only changes the set.
    /// </summary>
    protected bool IsOpen(MenuItem item)
    {
        return item.AlwaysExpanded || _openItems.Contains(GetKey(item));
    }
    protected void Toggle(MenuItem item)
    {
        var key = GetKey(item);
        // HashSet.Add returns false when the key is already present. So the same call opens a
        // closed item and closes an open one.
        if (!_openItems.Add(key))
        {
            _openItems.Remove(key);
        }
    }
    /// <summary>
    /// Compares the normalized href with the normalized base-relative current path. For example,
    /// href "/admin/users" is active at "admin/users/5?tab=1" (normalized to "/admin/users/5")
    /// because of the "/" prefix check, but not at "/admin/usersx". A root href is active only on
    /// the root path itself.
    /// </summary>
    protected bool IsActive(MenuItem item)
    {
        var href = NormalizeHref(item.Href);

        if (href is null)
        {
            return false;
        }

        var currentPath = NormalizePath(NavigationManager.ToBaseRelativePath(NavigationManager.Uri));

        if (href == "/")
        {
            return currentPath == "/";
        }

        return currentPath.Equals(href, StringComparison.OrdinalIgnoreCase) ||
               currentPath.StartsWith(href + "/", StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Names starting with "ti" get the "ti" base class and others get "fa". So "ti-home" becomes
    /// "ti ti-home", "user" becomes "fa user", and a blank name gives "ti ti-circle".
    /// </summary>
    protected static string GetIcon(string icon)
    {
        return !string.IsNullOrWhiteSpace(icon) ?  icon.StartsWith("ti") ? "ti " + icon : "fa " + icon : "ti ti-circle";
    }
    private static string GetKey(MenuItem item) => item.Label + "|" + item.Href;

    /// <summary>
    /// Blank, "#" and absolute http(s) hrefs yield null, which IsActive treats as never active.
    /// </summary>
    private static string? NormalizeHref(string? href)
    {
        href = href?.Trim();
        if (string.IsNullOrWhiteSpace(href) || href == "#")
        {
            return null;
        }

        if (href.StartsWith("http", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        return NormalizePath(href);
    }

    /// <summary>
    /// Drops any query or fragment, adds a leading slash and strips trailing slashes except on the
    /// root. So "admin/users/?x=1" becomes "/admin/users", and "" or "?x" becomes "/".
    /// </summary>
    private static string NormalizePath(string path)
    {
        var cleanPath = path.Split(['?', '#'], 2)[0].Trim();

        if (string.IsNullOrWhiteSpace(cleanPath))
        {
            return "/";
        }

        if (!cleanPath.StartsWith('/'))
        {
            cleanPath = "/" + cleanPath;
        }

        return cleanPath.Length <= 1 ? cleanPath : cleanPath.TrimEnd('/');
    }

    /// <summary>
    /// Also runs when initialization returned early; removing a handler that was never added has no
    /// effect.
    /// </summary>
    public void Dispose()
        => NavigationManager.LocationChanged -= OnLocationChanged;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        foreach (var item in MenuItems)
        {
            __builder.OpenElement(0, "li");
            // A parent is marked active only when its own href matches; an active child does not
            // mark its parent.
            __builder.AddAttribute(1, "class", "side-nav-item " + (IsActive(item) ? "active" : ""));
            __builder.AddAttribute(2, "b-jozagz3f3c");
            if (HasChildren(item))
            {
                __builder.OpenElement(3, "a");
                __builder.AddAttribute(4, "href", "#");
                __builder.AddAttribute(5, "class", "side-nav-link " + (IsOpen(item) ? "" : "collapsed"));
                // Clicking a group header toggles it and stops the "#" link from navigating. The
                // re-render after the event updates the "collapsed" and "show" classes.
                __builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Toggle(item)));
                __builder.AddEventPreventDefaultAttribute(7, "onclick", true);
                __builder.AddAttribute(8, "b-jozagz3f3c");
                __builder.OpenElement(9, "span");
                __builder.AddAttribute(10, "class", "menu-icon");
                __builder.AddAttribute(11, "b-jozagz3f3c");
                __builder.OpenElement(12, "i");
                __builder.AddAttribute(13, "class", GetIcon(item.Icon));
                __builder.AddAttribute(14, "b-jozagz3f3c");
                __builder.CloseElement();
                __builder.CloseElement();
                // Top-level groups print the label only when it is non-blank and may add raw Html.
                // Second-level groups always print the label and never add Html.
                if (!string.IsNullOrWhiteSpace(item.Label))
                {
                    __builder.OpenElement(15, "span");
                    __builder.AddAttribute(16, "class", "menu-text");
                    __builder.AddAttribute(17, "b-jozagz3f3c");
                    __builder.AddContent(18, item.Label);
                    __builder.CloseElement();
                }
                if (!string.IsNullOrWhiteSpace(item.Html))
                {
                    __builder.AddContent(19, (MarkupString)item.Html);
                }
                __builder.AddMarkupContent(20, "<span class=\"menu-arrow\" b-jozagz3f3c></span>");
                __builder.CloseElement();
                __builder.OpenElement(21, "ul");
                __builder.AddAttribute(22, "class", "sub-menu collapse " + (IsOpen(item) ? "show" : ""));
                __builder.AddAttribute(23, "b-jozagz3f3c");
                foreach (var child in item.Children)
                {
                    __builder.OpenElement(24, "li");
                    __builder.AddAttribute(25, "class", "side-nav-item " + (IsActive(child) ? "active" : ""));
                    __builder.AddAttribute(26, "b-jozagz3f3c");
                    if (HasChildren(child))
                    {
                        __builder.OpenElement(27, "a");
                        __builder.AddAttribute(28, "href", "#");
                        __builder.AddAttribute(29, "class", "side-nav-link " + (IsOpen(child) ? "" : "collapsed"));
                        __builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Toggle(child)));
                        __builder.AddEventPreventDefaultAttribute(31, "onclick", true);
                        __builder.AddAttribute(32, "b-jozagz3f3c");
                        __builder.OpenElement(33, "span");
                        __builder.AddAttribute(34, "class", "menu-icon");
                        __builder.AddAttribute(35, "b-jozagz3f3c");
                        __builder.OpenElement(36, "i");
                        __builder.AddAttribute(37, "class", GetIcon(child.Icon));
                        __builder.AddAttribute(38, "b-jozagz3f3c");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(39, "\r\n                                ");
                        __builder.OpenElement(40, "span");
                        __builder.AddAttribute(41, "class", "menu-text");
                        __builder.AddAttribute(42, "b-jozagz3f3c");
                        __builder.AddContent(43, child.Label);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(44, "\r\n                                <span class=\"menu-arrow\" b-jozagz3f3c></span>");
                        __builder.CloseElement();
                        __builder.OpenElement(45, "ul");
                        __builder.AddAttribute(46, "class", "sub-menu collapse " + (IsOpen(child) ? "show" : ""));
                        __builder.AddAttribute(47, "b-jozagz3f3c");
                        // Grandchildren always render through MenuNavLink, even when they have
                        // children of their own.
                        foreach (var grandChild in child.Children)
                        {
                            __builder.OpenElement(48, "li");
                            __builder.AddAttribute(49, "class", "side-nav-item " + (IsActive(grandChild) ? "active" : ""));
                            __builder.AddAttribute(50, "b-jozagz3f3c");
                            __builder.OpenComponent<MenuNavLink>(51);
                            __builder.AddComponentParameter(52, "Item", grandChild);
                            __builder.CloseComponent();
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                    }
                    else
                    {
                        __builder.OpenComponent<MenuNavLink>(53);
                        __builder.AddComponentParameter(54, "Item", child);
                        __builder.CloseComponent();
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenComponent<MenuNavLink>(55);
                __builder.AddComponentParameter(56, "Item", item);
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        }
    }
}
