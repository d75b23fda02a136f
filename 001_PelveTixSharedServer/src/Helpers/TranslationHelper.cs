using System.Text.Json;
using System.Text.Json.Nodes;

namespace PelveTix.Shared.Server.Helpers;

/// <summary>
/// Reads one text from a translation area's JSON, {"key": {"language": "text"}} (the form the
/// translation editor writes).
/// </summary>
public static class TranslationHelper
{
    /// <summary>
    /// The culture's own language entry wins, then its neutral language ("sv-SE" falls back to
    /// "sv"). With no translation (an empty area, a missing key or language, or a null text) the key
    /// itself is given; JSON that cannot be read gives "[error]".
    /// </summary>
    public static string GetTranslation(string translationJson, string key, string cultureName)
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(translationJson) && JsonNode.Parse(translationJson) is JsonObject root && root[key] is JsonObject languages)
            {
                var culture = cultureName ?? string.Empty;
                var text = (languages[culture] ?? languages[culture.Split('-')[0]])?.GetValue<string>();
                if (text != null)
                {
                    return text;
                }
            }

            return key;
        }
        catch (Exception ex) when (ex is JsonException or ArgumentException or InvalidOperationException or FormatException)
        {
            return "[error]";
        }
    }
}
