using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Display texts of enum values: the [Display] attribute's name and description, else the
    /// member's name and an empty description. Of members sharing a value the first declared one is
    /// used.
    /// </summary>
    public static class EnumDisplayExtensions
    {
        public static string GetDisplayName(this Enum value)
        {
            var field = GetField(value);
            return field?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? field?.Name ?? value.ToString();
        }

        public static string GetDisplayDescription(this Enum value)
        {
            return GetField(value)?.GetCustomAttribute<DisplayAttribute>()?.GetDescription() ?? string.Empty;
        }

        private static FieldInfo? GetField(Enum value)
        {
            return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => x.GetValue(null)!.Equals(value));
        }
    }
}
