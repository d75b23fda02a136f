/*
 * Converts custom field values between user-typed lists, JSON arrays and display strings, names
 * the data and field type enums, and reads typed values out of additional settings. Typed lists
 * are cleaned by FixIllegalArrayValues, split on semicolons and optionally serialized; the JSON
 * variants turn arrays back into comma-joined text. CreateAdditionalSettings deserializes a
 * settings JSON and fills each item's Value from its JsonValue and type name, while GetSortOrder
 * and GetFieldKey look up one item by a MandatoryBaseClass key and fall back to 0 or null when it
 * cannot be read.
 */
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

namespace PelveTix.Shared.Core.Helpers.CustomField
{
    public static class CustomFieldHelper
    {
        /// <summary>
        /// Enum values not listed here map to "-".
        /// </summary>
        public static string GetDataTypeText(CustomFieldDataType dataType)
        {
            switch (dataType)
            {
                case CustomFieldDataType.String:
                    return "String";
                case CustomFieldDataType.Integer:
                    return "Integer";
                case CustomFieldDataType.Decimal:
                    return "Decimal";
                case CustomFieldDataType.Date:
                    return "Date";
                case CustomFieldDataType.Boolean:
                    return "Boolean";
                case CustomFieldDataType.Time:
                    return "Time";
                default:
                    return "-";
            }
        }

        public static string GetFieldTypeText(CustomFieldType fieldType)
        {
            switch (fieldType)
            {
                case CustomFieldType.Input:
                    return "Input";
                case CustomFieldType.Checkbox:
                    return "Checkbox";
                case CustomFieldType.DropDown:
                    return "DropDown";
                case CustomFieldType.MultiDropDown:
                    return "MultiDropDown";
                case CustomFieldType.Email:
                    return "Email";
                case CustomFieldType.Phone:
                    return "Phone";
                default:
                    return "-";
            }
        }

        /// <summary>
        /// Commas count as separators, every character outside digits, ASCII letters, å ä ö Å Ä Ö
        /// é, space and semicolon is dropped, and empty entries are skipped. For example "a, b;;c!"
        /// becomes "a; b;;c" and then ["a", "b", "c"]. Null or empty input returns null.
        /// </summary>
        public static string[] ConvertStringToStringArray(string? value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                value = FixIllegalArrayValues(value, @"[^0-9a-zA-ZåäöÅÄÖé ;]");
                return value.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Spaces are removed too, so "1 2" becomes 12, and a minus sign is dropped, so "-5" yields
        /// 5. "1, x2;;3" gives [1, 2, 3]. A digit run beyond Int32 range makes Int32.Parse throw,
        /// and null or empty input returns null.
        /// </summary>
        public static int[]? ConvertStringToIntArray(string? value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                value = FixIllegalArrayValues(value, @"[^0-9;]");
                var stringArray = value.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
                return stringArray.Select(x => Int32.Parse(x)).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than "[]" when nothing survives cleaning, as with ";;" or "!!".
        /// </summary>
        public static string? ConvertStringToStringArrayJson(string? value)
        {
            string? returnValue = null;
            var valueArray = ConvertStringToStringArray(value);
            if (valueArray is not null && valueArray.Any())
            {
                returnValue = JsonConvert.SerializeObject(valueArray);
            }
            return returnValue;
        }

        public static string? ConvertStringToIntArrayJson(string? value)
        {
            string? returnValue = null;
            var valueArray = ConvertStringToIntArray(value);
            if (valueArray is not null && valueArray.Any())
            {
                returnValue = JsonConvert.SerializeObject(valueArray);
            }
            return returnValue;
        }

        /// <summary>
        /// Joins with commas, so ["a","b"] becomes "a,b", which ConvertStringToStringArray accepts
        /// again because it treats commas as separators.
        /// </summary>
        public static string? ConvertStringArrayJsonToString(string? value)
        {
            string? returnValue = null;
            if (!String.IsNullOrEmpty(value))
            {
                var valueArray = JsonConvert.DeserializeObject<string[]>(value);
                returnValue = String.Join(",", valueArray);
            }
            return returnValue;
        }

        /// <summary>
        /// Works like the string variant for int arrays: [1,2] becomes "1,2".
        /// </summary>
        public static string? ConvertIntArrayJsonToString(string? value)
        {
            string? returnValue = null;
            if (!String.IsNullOrEmpty(value))
            {
                var valueArray = JsonConvert.DeserializeObject<int[]>(value);
                returnValue = String.Join(",", valueArray);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns an instance whose Items list is not null. Each item with a JsonValue but no
        /// Value gets Value built from AssemblyQualifiedValueName and JsonValue, so items are
        /// changed in place; items that already have a Value keep it.
        /// </summary>
        public static AuthCustomFieldAdditionalSettings CreateAdditionalSettings(string? additionalSettingsJson)
        {
            var additionSettings = new AuthCustomFieldAdditionalSettings();
            if (!string.IsNullOrEmpty(additionalSettingsJson))
            {
                additionSettings = SharedInstanceHelper.DeserializeObject<AuthCustomFieldAdditionalSettings>(additionalSettingsJson);
            }
            if (additionSettings.Items == null)
            {
                additionSettings.Items = new List<AuthCustomFieldAdditionalSettingsItem>();
            }
            foreach (var item in additionSettings.Items)
            {
                if (!String.IsNullOrEmpty(item.JsonValue))
                {
                    if (item.Value is null)
                    {
                        item.Value = SharedInstanceHelper.Create(item.AssemblyQualifiedValueName, item.JsonValue);
                    }
                }
            }

            return additionSettings;
        }

        public static decimal GetSortOrder(AuthCustomFieldAdditionalSettings? additionalSettings)
        {
            if (additionalSettings is not null && additionalSettings.Items is not null)
            {
                // Only the first item with the sort order key is used.
                var sortOrderItem = additionalSettings.Items.FirstOrDefault(x => x.Key == MandatoryBaseClass.SortOrder.Key);
                if (sortOrderItem is not null)
                {
                    // A Value of another numeric type, such as int, does not match here and falls
                    // through to JsonValue.
                    if (sortOrderItem.Value is not null && sortOrderItem.Value is decimal)
                    {
                        return (decimal)sortOrderItem.Value;
                    }
                    else if (!String.IsNullOrEmpty(sortOrderItem.JsonValue))
                    {
                        // Failures while building the value are swallowed and a non-decimal result
                        // is ignored, so both cases end in 0.
                        try
                        {
                            var obj = SharedInstanceHelper.Create(sortOrderItem.AssemblyQualifiedValueName, sortOrderItem.JsonValue);
                            if (obj is not null && obj is decimal)
                            {
                                var returnValue = (decimal)obj;
                                return returnValue;
                            }
                        }
                        catch { }
                    }
                }
            }
            // 0 is also the result when there are no settings, no Items or no sort order item.
            return 0;
        }

        public static string? GetFieldKey(AuthCustomFieldAdditionalSettings? additionalSettings)
        {
            if (additionalSettings is not null && additionalSettings.Items is not null)
            {
                var fieldKeyItem = additionalSettings.Items.FirstOrDefault(x => x.Key == MandatoryBaseClass.FieldKey.Key);
                if (fieldKeyItem is not null)
                {
                    if (fieldKeyItem.Value is not null && fieldKeyItem.Value is string)
                    {
                        return (string)fieldKeyItem.Value;
                    }
                    else if (!String.IsNullOrEmpty(fieldKeyItem.JsonValue))
                    {
                        try
                        {
                            // A non-string result becomes null through the as cast, and a thrown
                            // exception also leads to null.
                            return SharedInstanceHelper.Create(fieldKeyItem.AssemblyQualifiedValueName, fieldKeyItem.JsonValue) as string;
                        }
                        catch { }
                    }
                }
            }
            return null;
        }

        private static string FixIllegalArrayValues(string value, string regEx = null)
        {
            // Commas become semicolons before the regex runs, so both callers' patterns, which
            // keep semicolons but not commas, still see them as separators.
            value = value.Replace(",", ";");
            if (regEx is not null)
            {
                value = Regex.Replace(value, regEx, "");
            }
            return value;
        }
    }
}
