/*
 * Renders the left navigation panel of the admin layout. On initialization it reads the
 * authentication state, display name, tenant id and tenant name. It also fetches a sidenav view
 * model whose colors, logos, system name and profile photo settings are copied into properties,
 * and then subscribes to MenuState.OnChange. BuildRenderTree draws the logo link, the system name,
 * a hover toggle button and a close button. Below them, a scrollable area holds a user dropdown
 * hosting ProfileMenu for authenticated users, an optional Home link, and MainMenu while MenuState
 * has no current menu.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Models.Blazor;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class Sidenav : ComponentBase
{
    [Inject]
    protected IJSRuntime JsRuntime { get; set; } = default!;

    [Inject]
    protected MenuState MenuState { get; set; } = default!;

    [Inject]
    protected AppSettings AppSettings { get; set; } = default!;

    [Inject]
    protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    [Inject]
    protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

    [Inject]
    protected IAdminUiWebAppService AdminUiWebAppService { get; set; } = default!;

    protected string TenantName { get; set; } = string.Empty;
    protected string DisplayName { get; set; } = string.Empty;

    protected string MenuBackgroundColor { get; set; } = string.Empty;
    protected string MenuBackgroundImagePath { get; set; } = string.Empty;
    protected string MenuLogoPath { get; set; } = string.Empty;
    protected string MenuSmallLogoPath { get; set; } = string.Empty;
    protected string MenuSystemName { get; set; } = string.Empty;
    protected string MenuProfilePhotoPath { get; set; } = string.Empty;
    protected bool MenuEnableProfilePhoto { get; set; }
    protected bool IsAuthenticated { get; set; }

    /// <summary>
    /// Feeds the view model's color and background image into CSS custom properties on the root
    /// div. For example, "#1e2a3a" and "/img/bg.png" give "--vp-menu-bg-color: #1e2a3a;
    /// --vp-menu-bg-image: url('/img/bg.png');".
    /// </summary>
    protected string SidenavStyle =>
        $"--vp-menu-bg-color: {MenuBackgroundColor}; --vp-menu-bg-image: url('{MenuBackgroundImagePath}');";

    protected override async Task OnInitializedAsync()
    {
        AuthenticationState authState =
            await AuthenticationStateProvider.GetAuthenticationStateAsync();

        ClaimsPrincipal user = authState.User;
        // The null-conditional reads make a missing user or identity count as unauthenticated,
        // with an empty display name.
        IsAuthenticated = user?.Identity?.IsAuthenticated ?? false;
        DisplayName = user?.DisplayName() ?? string.Empty;

        // The tenant id and name are read only once the context is initialized. Before that both
        // stay empty, and the view model is requested with an empty tenant id.
        string tenantId =
            CurrentTenantContext.IsInitialized
                ? CurrentTenantContext.TenantId
                : string.Empty;

        TenantName =
            CurrentTenantContext.IsInitialized
                ? CurrentTenantContext.TenantName
                : string.Empty;

        // The view model is read only here, so the copied values stay fixed for the lifetime of
        // this component.
        var sidenavViewModel = AdminUiWebAppService.GetSidenavViewModel(user, tenantId);

        MenuBackgroundColor = sidenavViewModel.MenuBackgroundColor;
        MenuBackgroundImagePath = sidenavViewModel.MenuBackgroundImagePath;
        MenuLogoPath = sidenavViewModel.MenuLogoPath;
        MenuSmallLogoPath = sidenavViewModel.MenuSmallLogoPath;
        MenuSystemName = sidenavViewModel.MenuSystemName;
        MenuProfilePhotoPath = sidenavViewModel.MenuProfilePhotoPath;
        MenuEnableProfilePhoto = sidenavViewModel.MenuEnableProfilePhoto;

        // From here on, each OnChange scrolls the sidenav to the top and re-renders it. That
        // re-render also re-evaluates the MainMenu check at the end of BuildRenderTree.
        MenuState.OnChange += HandleMenuChange;
    }

    /// <summary>
    /// The JS call is started without awaiting it, so the re-render is not delayed. InvokeAsync
    /// moves StateHasChanged onto the renderer's context, because OnChange may fire from elsewhere.
    /// </summary>
    private void HandleMenuChange()
    {
        _ = JsRuntime.InvokeVoidAsync("scrollSidenavToTop");
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Bound to the hover button's onclick. The callback is created with this component as its
    /// receiver, so Blazor re-renders the component after the JS call completes.
    /// </summary>
    private async Task ToggleOnHoverSidebar()
    {
        await JsRuntime.InvokeVoidAsync("toggleOnHoverSidebar");
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sidenav-menu");
        // bool.ToString gives "True" or "False", and lowercasing turns these into "true" or
        // "false" for the attribute.
        builder.AddAttribute(2, "data-authenticated", IsAuthenticated.ToString().ToLower());
        builder.AddAttribute(3, "style", SidenavStyle);
        builder.AddAttribute(4, "b-c7eyexh3w9");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "logo");
        builder.AddAttribute(7, "b-c7eyexh3w9");

        builder.OpenComponent<NavLink>(8);
        builder.AddComponentParameter(9, "href", "/admin/blazor/");
        // The logo markup, holding both the large and the small logo image, is passed to NavLink
        // as its ChildContent fragment. Its sequence numbers continue from those of the outer
        // builder.
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(logoBuilder =>
        {
            logoBuilder.OpenElement(11, "span");
            logoBuilder.AddAttribute(12, "class", "logo-lg");
            logoBuilder.AddAttribute(13, "b-c7eyexh3w9");
            logoBuilder.OpenElement(14, "img");
            logoBuilder.AddAttribute(15, "src", MenuLogoPath);
            logoBuilder.AddAttribute(16, "alt", "logo");
            logoBuilder.AddAttribute(17, "b-c7eyexh3w9");
            logoBuilder.CloseElement();
            logoBuilder.CloseElement();
            logoBuilder.AddMarkupContent(18, "\r\n            ");
            logoBuilder.OpenElement(19, "span");
            logoBuilder.AddAttribute(20, "class", "logo-sm");
            logoBuilder.AddAttribute(21, "b-c7eyexh3w9");
            logoBuilder.OpenElement(22, "img");
            logoBuilder.AddAttribute(23, "src", MenuSmallLogoPath);
            logoBuilder.AddAttribute(24, "alt", "small logo");
            logoBuilder.AddAttribute(25, "b-c7eyexh3w9");
            logoBuilder.CloseElement();
            logoBuilder.CloseElement();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(26, "\r\n\r\n        ");
        builder.OpenElement(27, "h3");
        builder.AddAttribute(28, "b-c7eyexh3w9");
        builder.AddContent(29, MenuSystemName);
        builder.CloseElement();
        // Closes the logo div, which holds the NavLink and the system name heading.
        builder.CloseElement();

        builder.AddMarkupContent(30, "\r\n\r\n    \r\n    ");
        builder.OpenElement(31, "button");
        builder.AddAttribute(32, "class", "button-on-hover");
        builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleOnHoverSidebar));
        builder.AddAttribute(34, "b-c7eyexh3w9");
        builder.AddMarkupContent(35, "<i class=\"ti ti-menu-4 fs-22 align-middle\" b-c7eyexh3w9></i>");
        builder.CloseElement();

        builder.AddMarkupContent(36, "\r\n\r\n    \r\n    ");
        builder.AddMarkupContent(37, "<button class=\"button-close-offcanvas\" b-c7eyexh3w9><i class=\"ti ti-x align-middle\" b-c7eyexh3w9></i></button>\r\n\r\n    ");

        builder.OpenElement(38, "div");
        builder.AddAttribute(39, "class", "scrollbar");
        builder.AddAttribute(40, "data-simplebar");
        builder.AddAttribute(41, "b-c7eyexh3w9");

        // The user block, including the profile dropdown, is rendered only for authenticated
        // users. Anonymous users see just the logo, the buttons and the menus.
        if (IsAuthenticated)
        {
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "sidenav-user");
            builder.AddAttribute(44, "id", "user-profile-settings");
            builder.AddAttribute(45, "b-c7eyexh3w9");

            // The photo also needs the view model's flag; without it, only the name and the tenant
            // appear.
            if (MenuEnableProfilePhoto)
            {
                builder.OpenElement(46, "img");
                builder.AddAttribute(47, "src", MenuProfilePhotoPath);
                builder.AddAttribute(48, "class", "rounded-circle");
                builder.AddAttribute(49, "alt", "user");
                builder.AddAttribute(50, "b-c7eyexh3w9");
                builder.CloseElement();
            }

            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "dropdown");
            builder.AddAttribute(53, "b-c7eyexh3w9");

            builder.OpenElement(54, "a");
            builder.AddAttribute(55, "class", "dropdown-toggle text-white");
            builder.AddAttribute(56, "href", "#");
            builder.AddAttribute(57, "role", "button");
            builder.AddAttribute(58, "data-bs-toggle", "dropdown");
            builder.AddAttribute(59, "aria-expanded", "false");
            builder.AddAttribute(60, "b-c7eyexh3w9");

            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "d-flex flex-column dropdown-info-text");
            builder.AddAttribute(63, "b-c7eyexh3w9");

            builder.OpenElement(64, "span");
            builder.AddAttribute(65, "class", "block mt-1");
            builder.AddAttribute(66, "b-c7eyexh3w9");
            builder.OpenElement(67, "strong");
            builder.AddAttribute(68, "class", "font-bold");
            builder.AddAttribute(69, "b-c7eyexh3w9");
            builder.AddContent(70, DisplayName);
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(71, "\r\n\r\n                            ");
            builder.OpenElement(72, "span");
            builder.AddAttribute(73, "class", "text-xs block");
            builder.AddAttribute(74, "b-c7eyexh3w9");
            builder.AddContent(75, TenantName);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(76, "\r\n\r\n                    ");
            builder.OpenElement(77, "ul");
            builder.AddAttribute(78, "class", "dropdown-menu animated mt-1");
            builder.AddAttribute(79, "b-c7eyexh3w9");
            // ProfileMenu emits li elements, which is why it sits directly inside this
            // dropdown-menu ul.
            builder.OpenComponent<ProfileMenu>(80);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(81, "ul");
        builder.AddAttribute(82, "class", "side-nav");
        builder.AddAttribute(83, "b-c7eyexh3w9");

        // The Home link appears only when a user portal URL is configured; an empty or null
        // setting leaves it out.
        if (!string.IsNullOrEmpty(AppSettings.UserPortalSystemUrl))
        {
            builder.OpenElement(84, "li");
            builder.AddAttribute(85, "class", "side-nav-item");
            builder.AddAttribute(86, "b-c7eyexh3w9");
            builder.OpenElement(87, "a");
            builder.AddAttribute(88, "href", AppSettings.UserPortalSystemUrl);
            builder.AddAttribute(89, "class", "side-nav-link");
            builder.AddAttribute(90, "b-c7eyexh3w9");
            builder.AddMarkupContent(91, "<span class=\"menu-icon\" b-c7eyexh3w9><i class=\"ti ti-home\" b-c7eyexh3w9></i></span>\r\n                        ");
            builder.AddMarkupContent(92, "<span class=\"menu-text\" b-c7eyexh3w9>Home</span>");
            builder.CloseElement();
            builder.CloseElement();
        }

        // MainMenu is shown only while MenuState.CurrentMenu equals its default value. Once a
        // current menu is set, the side-nav list holds at most the Home link.
        if (MenuState.CurrentMenu == default)
        {
            builder.OpenComponent<MainMenu>(93);
            builder.CloseComponent();
        }

        // Closes the side-nav ul, then the scrollbar div, then the root sidenav-menu div.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
