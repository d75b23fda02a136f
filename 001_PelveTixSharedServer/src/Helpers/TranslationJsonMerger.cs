using System.Text.Json;
using System.Text.Json.Nodes;

namespace PelveTix.Shared.Server.Helpers;

/// <summary>
/// Merges translation JSON of the form {"language": {"key": "text"}}. Documents are applied in
/// the order given, so a later one overrides an earlier one per language and key.
/// </summary>
public static class TranslationJsonMerger
{
    /// <summary>
    /// Null or empty documents are skipped. Invalid JSON throws a JsonException; a document or
    /// language entry that is not an object throws an InvalidOperationException.
    /// </summary>
    public static string Merge(IEnumerable<string> translationJsons)
    {
        var merged = new JsonObject();
        foreach (var translationJson in translationJsons.Where(x => !string.IsNullOrEmpty(x)))
        {
            foreach (var language in JsonNode.Parse(translationJson)!.AsObject())
            {
                if (merged[language.Key] is not JsonObject mergedLanguage)
                {
                    mergedLanguage = new JsonObject();
                    merged[language.Key] = mergedLanguage;
                }

                foreach (var translation in language.Value!.AsObject())
                {
                    mergedLanguage[translation.Key] = translation.Value?.DeepClone();
                }
            }
        }

        return merged.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
    }
}
