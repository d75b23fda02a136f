/*
 * Contract for context settings, used in three stages. Setting definitions are registered with a
 * name, description, module and optional category and subcategory. Values are then appended or
 * updated per setting, optionally against up to two entity ids. Finally, values are read back
 * either for a request's HttpContext or for an explicit SettingDataTypeValidateParam, as a raw
 * SettingEntityContextValue or converted to a specific type.
 */
using Microsoft.AspNetCore.Http;
using System;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Settings;

namespace PelveTix.Shared.Server.Services.ContextSettings
{
    public interface IContextSettingService
    {
        /// <summary>
        /// Registers a definition by the Type of its value. The other two Add methods pass a
        /// default value object instead, and the shared variant takes the whole SharedSetting.
        /// </summary>
        ServiceStatus AddNewSetting(string settingName, string description, Type type,
            string moduleName,
            object exampleData = null, string categoryName = null, bool addedDirectlyInMemory = false
            , string subCategoryName = null);

        ServiceStatus AddNewSharedSettingWithDefaultObjectValue(SharedSetting sharedSetting,
            object settingValue, bool addedDirectlyInMemory = false);

        ServiceStatus AddNewSettingWithDefaultObjectValue(string settingName, string description,
            object settingValue, string moduleName,
            object exampleData = null, string categoryName = null, bool addedDirectlyInMemory = false, string subCategoryName = null);

        /// <summary>
        /// Both overloads write a value for a named setting. entityId and entityId2 are optional
        /// and default to null.
        /// </summary>
        ServiceStatus AppendOrUpdateSettingValue<ISettingDataType>(string settingName,
            object settingValue, string entityId = null, string entityId2 = null);

        ServiceStatus AppendOrUpdateSettingValue(string settingName, ISettingDataType dataType,
            object settingValue, string entityId = null, string entityId2 = null);

        /// <summary>
        /// Reads through HttpContext throw on failure by default, and passing false turns that off.
        /// The typed variants return the value as bool, int, decimal, double, DateTime or a generic
        /// T.
        /// </summary>
        SettingEntityContextValue GetSettingValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        string GetSettingStringValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        bool GetSettingBooleanValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        int GetSettingIntValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        decimal GetSettingDecimalValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        double GetSettingDoubleValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        DateTime GetSettingDateTimeValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        T GetSettingValueByType<T>(string settingName, HttpContext context, bool throwExceptionIfFailure = true);

        /// <summary>
        /// Lookups for a given user, tenant and claims instead of the HTTP context. With the flag
        /// set, a value not found gives an empty string or false instead of an ArgumentException.
        /// </summary>
        SettingEntityContextValue GetSettingValue(string settingName, SettingDataTypeValidateParam matchParam, bool throwExceptionIfFailure = true);

        /// <summary>
        /// The param-based string and boolean reads name their flag after the fallback value it
        /// gives, and they default it to false. The context-based reads do the opposite: their
        /// throwExceptionIfFailure flag defaults to true.
        /// </summary>
        string GetSettingStringValue(string settingName, SettingDataTypeValidateParam param, bool returnEmptyStringIfNoValueFoundAndNullIsNotAllowed = false);

        bool GetSettingBooleanValue(string settingName, SettingDataTypeValidateParam param, bool returnFalseIfNoValueFoundAndNullIsNotAllowed = false);

        /// <summary>
        /// Translation JSON merged over every matching level, the higher level winning per language
        /// and key.
        /// </summary>
        string GetSettingTranslationAreaJsonValue(string settingName, HttpContext context, bool returnEmptyStringIfNoValueFoundAndNullIsNotAllowed = false);

        string GetSettingTranslationAreaJsonValue(string settingName, SettingDataTypeValidateParam param, bool returnEmptyStringIfNoValueFoundAndNullIsNotAllowed = false);
    }
}
