using System.Globalization;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;

internal static class BasePersonViewModelTranslation
{
    /// <summary>
    /// Tries the page area, then the shared area, then falls back to the key itself.
    /// </summary>
    public static string Get(string translationAreaJson, string sharedTranslationAreaJson, string key)
    {
        var translation = GetFromArea(translationAreaJson, key);
        if (translation is not null)
        {
            return translation;
        }

        translation = GetFromArea(sharedTranslationAreaJson, key);
        return translation ?? key;
    }

    private static string? GetFromArea(string translationAreaJson, string key)
    {
        if (string.IsNullOrWhiteSpace(translationAreaJson))
        {
            return null;
        }

        var translation = TranslationHelper.GetTranslation(
            translationAreaJson,
            key,
            CultureInfo.CurrentUICulture.Name);

        // The helper reports a miss as the key itself, unreadable JSON as "[error]". Both map to
        // null so the next area is tried.
        return translation == key || translation == "[error]"
            ? null
            : translation;
    }
}
