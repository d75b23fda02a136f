/*
 * Builds the list items of the profile dropdown. On initialization it reads the user and the
 * current tenant, then loads a translation JSON and the "PROFILE" menu for the current path
 * through the admin services. BuildRenderTree then emits one li/a pair per menu item, and each
 * label goes through T. An authenticated user with no tenant gets no items at all. An anonymous
 * user still queries with an empty tenant id.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services.Menu;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class ProfileMenu : ComponentBase
{
    [Inject]
    protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    [Inject]
    protected ICurrentBaseContext CurrentBaseContext { get; set; } = default!;

    [Inject]
    protected AdminMenuWebAppService AdminMenuWebAppService { get; set; } = default!;

    [Inject]
    protected IAdminUiWebAppService AdminUiWebAppService { get; set; } = default!;

    [Inject]
    protected NavigationManager NavigationManager { get; set; } = default!;

    /// <summary>
    /// While this is empty, T returns every key unchanged.
    /// </summary>
    protected string PartialTranslationAreaJson { get; set; } = string.Empty;

    protected IEnumerable<MenuItem> MenuItems { get; set; } = Array.Empty<MenuItem>();

    protected override async Task OnInitializedAsync()
    {
        AuthenticationState authState =
            await AuthenticationStateProvider.GetAuthenticationStateAsync();

        ClaimsPrincipal user = authState.User;
        string tenantId =
            CurrentBaseContext.IsInitialized
                ? CurrentBaseContext.TenantId
                : string.Empty;

        // The method returns here before any service call, so MenuItems stays empty and the
        // translations stay unset. Anonymous users fall through with an empty tenant id.
        if ((user.Identity?.IsAuthenticated ?? false) && string.IsNullOrWhiteSpace(tenantId))
        {
            return;
        }

        PartialTranslationAreaJson =
            AdminUiWebAppService.GetPartialTranslationAreaJson(user, tenantId);

        var dynamicSource = await AdminMenuWebAppService.GetMenuAsync(
            "PROFILE",
            user,
            tenantId,
            GetCurrentPath());

        MenuItems = dynamicSource;
    }

    /// <summary>
    /// Looks the key up in the partial translation JSON for the current UI culture name, such as
    /// "de-DE". When no JSON is loaded, the key itself is shown as the label.
    /// </summary>
    protected string T(string key)
    {
        if (!string.IsNullOrWhiteSpace(PartialTranslationAreaJson))
        {
            return TranslationHelper.GetTranslation(
                PartialTranslationAreaJson,
                key,
                System.Globalization.CultureInfo.CurrentUICulture.Name);
        }

        return key;
    }

    private string GetCurrentPath()
    {
        if (!Uri.TryCreate(NavigationManager.Uri, UriKind.Absolute, out var uri))
        {
            return "/";
        }

        return uri.AbsolutePath;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        foreach (var item in MenuItems)
        {
            builder.OpenElement(0, "li");

            // The two branches build differently shaped anchors, so they use distinct sequence
            // numbers. Only items with a Target get a target attribute.
            if (string.IsNullOrEmpty(item.Target))
            {
                builder.OpenElement(1, "a");
                builder.AddAttribute(2, "class", "dropdown-item");
                builder.AddAttribute(3, "href", item.Href);
                builder.AddContent(4, T(item.Label));
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(5, "a");
                builder.AddAttribute(6, "class", "dropdown-item");
                builder.AddAttribute(7, "href", item.Href);
                builder.AddAttribute(8, "target", item.Target);
                builder.AddContent(9, T(item.Label));
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
