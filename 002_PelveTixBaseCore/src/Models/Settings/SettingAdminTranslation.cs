/*
 * Positional record of one translated text: its key, language, text and source.
 */
namespace PelveTix.Base.Core.Models.Settings;

public record SettingAdminTranslation(string Key, string Language, string Text, string Source);
