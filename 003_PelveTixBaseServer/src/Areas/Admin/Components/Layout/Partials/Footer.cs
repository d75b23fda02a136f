using System.Globalization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.Options;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class Footer : ComponentBase, IDisposable
{
    [Inject]
    private ProductVersionService ProductVersionService { get; set; } = null!;
    [Inject]
    private AppSettings AppSettings { get; set; } = null!;
    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;
    [Inject]
    private IOptions<RequestLocalizationOptions> LocationOptions { get; set; } = null!;
    [Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; } = null!;
    [Inject]
    private ICurrentBaseContext CurrentTenantContext { get; set; } = null!;
    [Inject]
    private IAdminUiWebAppService AdminUiWebAppService { get; set; } = null!;
    /// <summary>
    /// Computed at each render from the absolute URI, keeping only path and query. A page whose
    /// path and query are /Admin/Users?page=2 yields exactly that string for the language form to
    /// post back.
    /// </summary>
    private string ReturnUrl => new Uri(NavigationManager.Uri).PathAndQuery;
    /// <summary>
    /// Translation data for this partial, taken from the footer view model and queried for the
    /// "Language" label.
    /// </summary>
    private string PartialTranslationAreaJson { get; set; } = null!;
    private string CurrentCultureName { get; set; } = null!;
    private string CurrentCultureText { get; set; } = null!;
    private string CopyrightText { get; set; } = null!;
    private string CopyrightLink { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        // Without an initialized tenant context, the view model is requested with an empty tenant
        // code.
        var tenantCode = CurrentTenantContext.IsInitialized ? CurrentTenantContext.TenantId : string.Empty;
        var model = AdminUiWebAppService.GetFooterViewModel(
            authState.User,
            tenantCode
        );
        PartialTranslationAreaJson =  model.PartialTranslationAreaJson;
        
        // A null culture list from the localization options becomes an empty list, so the dropdown
        // renders with no entries.
        SupportedCultures = LocationOptions.Value.SupportedUICultures ?? new List<CultureInfo>();

        CultureInfo currentCulture = CultureInfo.CurrentUICulture;
        CurrentCultureName = currentCulture.Name;

        // Prefers the native name of the supported culture whose name matches the current one,
        // ignoring case. Otherwise it falls back to the current culture's own native name. The
        // current culture's title-casing then turns "español (España)" into "Español (España)".
        CurrentCultureText = currentCulture.TextInfo.ToTitleCase(SupportedCultures.FirstOrDefault(x => x.Name.Equals(CurrentCultureName, StringComparison.OrdinalIgnoreCase))?.NativeName ?? currentCulture.NativeName);

        // If both settings are null, the concatenation still yields " ". The render check treats
        // that as blank and shows the built-in default notice.
        CopyrightText = AppSettings.CopyrightText + " " + AppSettings.CompanyName;
        CopyrightLink = AppSettings.CopyrightLink ?? "";
        // Subscribed last, once all state is ready. The handler only requests a re-render, and it
        // goes through InvokeAsync because navigation events can arrive outside the renderer's
        // context.
        NavigationManager.LocationChanged += OnLocationChanged;
    }
    private IEnumerable<CultureInfo> SupportedCultures { get; set; } = Array.Empty<CultureInfo>();
    
    private void OnLocationChanged(object? sender, LocationChangedEventArgs e)
            => InvokeAsync(StateHasChanged);

    /// <summary>
    /// Detaches the navigation handler so NavigationManager no longer holds or re-renders the
    /// disposed component.
    /// </summary>
    public void Dispose()
        => NavigationManager.LocationChanged -= OnLocationChanged;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "footer justify-content-between");
        __builder.AddAttribute(2, "b-nzxuq6ry3h");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "footer-technical-details-parent");
        __builder.AddAttribute(5, "b-nzxuq6ry3h");
        if (!string.IsNullOrWhiteSpace(CopyrightText))
        {
            __builder.AddMarkupContent(6, "<span b-nzxuq6ry3h>&copy; </span>");
            if (!string.IsNullOrEmpty(CopyrightLink))
            {
                __builder.OpenElement(7, "a");
                __builder.AddAttribute(8, "href", CopyrightLink);
                __builder.AddAttribute(9, "target", "_blank");
                __builder.AddAttribute(10, "b-nzxuq6ry3h");
                __builder.AddContent(11, CopyrightText);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(12, "span");
                __builder.AddAttribute(13, "b-nzxuq6ry3h");
                __builder.AddContent(14, CopyrightText);
                __builder.CloseElement();
            }
        }
        else
        {
            __builder.OpenElement(15, "span");
            __builder.AddAttribute(16, "b-nzxuq6ry3h");
            __builder.AddContent(17, "© ");
            __builder.AddMarkupContent(18, "<a target=\"_blank\" href=\"https://company.example\" b-nzxuq6ry3h>Contoso Software</a> ");
            // The year comes from the server's local clock at render time.
            __builder.AddContent(19, DateTime.Now.Year);
            __builder.CloseElement();
        }
        __builder.OpenElement(20, "a");
        __builder.AddAttribute(21, "class", "footer-technical-details");
        __builder.AddAttribute(22, "target", "_blank");
        __builder.AddAttribute(23, "href", "https://product.example/");
        __builder.AddAttribute(24, "b-nzxuq6ry3h");
        __builder.AddContent(25, " : PelveTix 6, Base Version: ");
        // GetVersion is called separately for each of the three version fields.
        __builder.AddContent(26, ProductVersionService.GetVersion().BaseVersion);
        __builder.AddContent(27, ", Auth Contract Version: ");
        __builder.AddContent(28, ProductVersionService.GetVersion().AuthContractVersion);
        __builder.AddContent(29, ", Module Version: ");
        __builder.AddContent(30, ProductVersionService.GetVersion().ModuleVersion);
        __builder.AddContent(31, ", ");
        __builder.AddContent(32, AppSettings.AuthSettings.AuthModeType.ToString());
        __builder.CloseElement();
        __builder.CloseElement();
        // When the setting is off, the whole language section is omitted: no label and no form.
        if (AppSettings.LanguageSettings.ShowSelectLanguage)
        {
            __builder.OpenElement(33, "div");
            __builder.AddAttribute(34, "class", "d-flex gap-3 me-4 align-items-center");
            __builder.AddAttribute(35, "b-nzxuq6ry3h");
            __builder.OpenElement(36, "span");
            __builder.AddAttribute(37, "b-nzxuq6ry3h");
            __builder.AddContent(38, TranslationHelper.GetTranslation(PartialTranslationAreaJson, "Language", CultureInfo.CurrentUICulture.Name));
            __builder.CloseElement();
            __builder.AddMarkupContent(39, "\r\n            ");
            // A plain HTML form posted to /Admin/SetLanguage rather than a component event. The
            // posted fields are the hidden returnUrl and the clicked button's culture value.
            __builder.OpenElement(40, "form");
            __builder.AddAttribute(41, "method", "post");
            __builder.AddAttribute(42, "action", "/Admin/SetLanguage");
            __builder.AddAttribute(43, "class", "mb-0");
            __builder.AddAttribute(44, "b-nzxuq6ry3h");
            __builder.OpenElement(45, "input");
            __builder.AddAttribute(46, "type", "hidden");
            __builder.AddAttribute(47, "name", "returnUrl");
            __builder.AddAttribute(48, "value", ReturnUrl);
            __builder.AddAttribute(49, "b-nzxuq6ry3h");
            __builder.CloseElement();
            __builder.AddMarkupContent(50, "\r\n\r\n                ");
            __builder.OpenElement(51, "div");
            __builder.AddAttribute(52, "class", "dropdown");
            __builder.AddAttribute(53, "b-nzxuq6ry3h");
            __builder.OpenElement(54, "button");
            __builder.AddAttribute(55, "class", "btn btn-sm btn-light dropdown-toggle");
            __builder.AddAttribute(56, "type", "button");
            __builder.AddAttribute(57, "data-bs-toggle", "dropdown");
            __builder.AddAttribute(58, "aria-expanded", "false");
            __builder.AddAttribute(59, "b-nzxuq6ry3h");
            // CurrentCultureText is fixed at initialization, and a re-render after navigation does
            // not recompute it.
            __builder.AddContent(60, CurrentCultureText);
            __builder.CloseElement();
            __builder.AddMarkupContent(61, "\r\n\r\n                    ");
            __builder.OpenElement(62, "ul");
            __builder.AddAttribute(63, "class", "dropdown-menu dropdown-menu-end");
            __builder.AddAttribute(64, "b-nzxuq6ry3h");
            // Each supported culture becomes a submit button named "culture" that holds its name,
            // so a click posts that single value. The button whose name matches the current
            // culture, ignoring case, gets the "active" class.
            foreach (var culture in SupportedCultures)
            {
                var isCurrent = culture.Name.Equals(CurrentCultureName, StringComparison.OrdinalIgnoreCase);
                __builder.OpenElement(65, "li");
                __builder.AddAttribute(66, "b-nzxuq6ry3h");
                __builder.OpenElement(67, "button");
                __builder.AddAttribute(68, "type", "submit");
                __builder.AddAttribute(69, "name", "culture");
                __builder.AddAttribute(70, "value", culture.Name);
                __builder.AddAttribute(71, "class", "dropdown-item " + (isCurrent ? "active" : ""));
                __builder.AddAttribute(72, "b-nzxuq6ry3h");
                // Title-cased with the culture's own text rules.
                __builder.AddContent(73, culture.TextInfo.ToTitleCase(culture.NativeName));
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
