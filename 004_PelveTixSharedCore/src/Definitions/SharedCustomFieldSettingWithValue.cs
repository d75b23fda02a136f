/*
 * Adds a value to a setting; ValueAsString is null when Value is null.
 */
namespace PelveTix.Shared.Core.Definitions;

public class SharedCustomFieldSettingWithValue : SharedCustomFieldSetting
{
    public object? Value { get; set; }
    public string? ValueAsString => Value?.ToString();
}
