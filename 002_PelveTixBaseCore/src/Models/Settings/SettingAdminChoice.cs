/*
 * Positional record pairing a choice identifier with its display label.
 */
namespace PelveTix.Base.Core.Models.Settings;

public record SettingAdminChoice(string Id, string Label);
