/*
 * Base for the person admin pages. It keeps the two translation JSON strings taken from a page
 * model, looks up text through them, and gets the current user. Until a page calls
 * SetTranslations, both strings are empty.
 */
using System.Globalization;
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using PelveTix.Base.Server.Areas.Admin.Components.Pages;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.BasePerson;

public abstract class BasePersonPageBase : PelveTixAdminPageBase
{
    [Inject] protected AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    protected string TranslationAreaJson { get; private set; } = string.Empty;
    protected string SharedTranslationAreaJson { get; private set; } = string.Empty;

    protected void SetTranslations(BasePersonPageViewModel model)
    {
        TranslationAreaJson = model?.TranslationAreaJson ?? string.Empty;
        SharedTranslationAreaJson = model?.SharedTranslationAreaJson ?? string.Empty;
    }

    protected string T(string key)
    {
        return BasePersonViewModelTranslation.Get(
            TranslationAreaJson,
            SharedTranslationAreaJson,
            key);
    }

    protected string TF(string key, params object[] arguments)
    {
        // The key is translated first, and the result is used as the format string in the current
        // UI culture. For example, a translation "{0} saved" with 3 gives "3 saved".
        return string.Format(CultureInfo.CurrentUICulture, T(key), arguments);
    }

    protected async Task<ClaimsPrincipal> GetCurrentUserAsync()
    {
        var state = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        // Falls back to a principal with an empty, unauthenticated identity, so callers never
        // receive null.
        return state?.User ?? new ClaimsPrincipal(new ClaimsIdentity());
    }
}
