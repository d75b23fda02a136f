/*
 * Shows which stored setting rows would apply for a given module, tenant and user, and the
 * effective JSON that results. Levels are walked in SortOrder, and each level's own Match picks at
 * most one of its rows. For plain settings the last match wins. Translations are merged, and each
 * language/key pair is tagged with the level that supplied it. JSON and invalid-operation errors
 * become the preview's Error instead of being thrown.
 */
using System.Text.Json;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public static class SettingAdministrationPreview
{
    public static SettingAdminPreview Build(
        IEnumerable<SettingAdminValue> rows,
        SharedSettingDataType type,
        SettingAdminContext context,
        IEnumerable<ISettingDataType> levels)
    {
        var preview = new SettingAdminPreview();
        try
        {
            // Materialized once because the rows are filtered again for each level.
            var values = rows.ToList();
            // Match rules of custom levels may need context this preview does not have,
            // so such levels are reported rather than silently evaluated.
            if (values.Any(x => x.Level is not ("SDT_DEFAULT" or "SDT_MODULE" or "SDT_TENANT" or "SDT_USER")))
                throw new InvalidOperationException(
                    "Preview cannot evaluate custom setting levels. Their match rules may require additional context.");

            var matchContext = new SettingDataTypeValidateParam
            {
                ModuleName = context.Module,
                TenantId = context.TenantId,
                UserId = context.UserId
            };
            foreach (var level in levels.OrderBy(x => x.SortOrder))
            {
                var levelRows = values.Where(x => x.Level == level.Id).ToList();
                // The conversion keeps the order of levelRows, so a position in contextRows maps
                // back to the same admin row.
                var contextRows = levelRows.Select(x => new SettingEntityContextValue
                {
                    SettingDataTypeId = x.Level, EntityId = x.EntityId, EntityId2 = x.EntityId2,
                    IsDefault = x.IsDefault, Data = x.Json
                }).ToList();
                var match = level.Match(matchContext, contextRows);
                // A null match means this level contributes nothing.
                if (match is not null) preview.Matches.Add(levelRows[contextRows.IndexOf(match)]);
            }
            // Without matches, Json and Translations keep their defaults.
            if (preview.Matches.Count == 0) return preview;

            if (type != SharedSettingDataType.Translation)
            {
                // Levels are sorted ascending, so this is the match from the level with the
                // largest SortOrder.
                preview.Json = preview.Matches.Last().Json;
                return preview;
            }
            preview.Json = TranslationJsonMerger.Merge(preview.Matches.Select(x => x.Json));
            var translations = new Dictionary<(string Language, string Key), SettingAdminTranslation>();
            // Later matches overwrite earlier entries for the same language and key. If the
            // default and user levels both define ("en","Title"), the user row is reported as the
            // source.
            foreach (var row in preview.Matches)
            {
                using var document = JsonDocument.Parse(row.Json);
                foreach (var language in document.RootElement.EnumerateObject())
                    foreach (var property in language.Value.EnumerateObject())
                        translations[(language.Name, property.Name)] = new(
                            language.Name, property.Name, property.Value.ValueKind == JsonValueKind.Null
                                ? "[null]" : property.Value.GetString()!,
                            LevelName(row.Level) + (row.EntityId is null ? "" : " · " + row.EntityId));
            }
            // Sorted by key, then language, so each key's languages appear together.
            preview.Translations = translations.Values.OrderBy(x => x.Key).ThenBy(x => x.Language).ToList();
        }
        catch (Exception e) when (e is JsonException or InvalidOperationException)
        {
            preview.Error = e.Message;
        }
        return preview;
    }

    /// <summary>
    /// Unknown level ids are shown unchanged.
    /// </summary>
    public static string LevelName(string id) => id switch
    {
        "SDT_DEFAULT" => "Default",
        "SDT_MODULE" => "Module",
        "SDT_TENANT" => "Tenant",
        "SDT_USER" => "User",
        _ => id
    };
}
