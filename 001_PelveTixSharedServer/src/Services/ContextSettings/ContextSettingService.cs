using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Shared.Server.Services.ContextSettings;

/// <summary>
/// Resolves context-dependent settings per request by walking registered data types in descending
/// SortOrder and taking the first type whose Match returns a value.
/// </summary>
public class ContextSettingService : IContextSettingService
{
    private IContextSettingListManager _contextSettingListManager;
    private IEnumerable<ISettingDataType> _registeredDataTypeSettings;
    private IAuthContractJsonConverter _jsonConverter;

    public ContextSettingService(IContextSettingListManager contextSettingListManager,
        IEnumerable<ISettingDataType> registeredDataTypeSettings,
        IAuthContractJsonConverter jsonConverter)
    {
        // The data type list is materialized once here, so a data type registered after
        // construction is never consulted.
        _contextSettingListManager = contextSettingListManager;
        // Sort the data type definitions by sort order descending. Any has a lowest priority.
        _registeredDataTypeSettings = registeredDataTypeSettings.OrderByDescending(x => x.SortOrder).ToList();
        _jsonConverter = jsonConverter;
    }

    /// <summary>
    /// Copies the shared setting's fields into the general overload; the same validation rules
    /// apply.
    /// </summary>
    public ServiceStatus AddNewSharedSettingWithDefaultObjectValue(SharedSetting sharedSetting, object settingValue, bool addedDirectlyInMemory = false)
    {
        // By default the setting is created without setting value. You need to append a setting value for a specified
        //  context. E.g. for /Denmark and /Denmark/Active.
        return AddNewSettingWithDefaultObjectValue(
            sharedSetting.Key,
            sharedSetting.Description,
            settingValue,
            sharedSetting.ModuleName,
            sharedSetting.ExampleValue,
            sharedSetting.CategoryName,
            addedDirectlyInMemory,
            sharedSetting.SubCategoryName);
    }

    /// <summary>
    /// Add new setting with an default object to be saved as the default JSON object in SettingValue.Data
    /// </summary>
    public ServiceStatus AddNewSettingWithDefaultObjectValue(string settingName,
        string description, object settingValue,
        string moduleName,
        object exampleData = null,
        string categoryName = null,
        bool addedDirectlyInMemory = false,
        string subCategoryName = null)
    {
        // Each check returns a failed status at the first problem, so only one message is ever
        // reported per call.
        if(String.IsNullOrEmpty(settingName))
        {
            return new ServiceStatus(new[] { "Setting name must be defined!" });
        }
        if(String.IsNullOrEmpty(description))
        {
            return new ServiceStatus(new[] { "Description must be defined!" });
        }
        if(String.IsNullOrEmpty(moduleName))
        {
            return new ServiceStatus(new[] { "Module name must be defined!" });
        }
        if(settingValue == null)
        {
            return new ServiceStatus(new[] { "Setting value is null. It must be defined!" });
        }
        // Types must match exactly; a subclass instance as example data is rejected.
        if(exampleData != null && settingValue.GetType() != exampleData.GetType())
        {
            return new ServiceStatus(new[] { "If example data is added (optional) it must be of same type as the setting value type!" });
        }

        // JSON example data for documentations
        string exampleDataJson = _jsonConverter.SerializeObject(exampleData);
        
        // Create new setting.
        var newSetting = new SettingEntityContextDefinition
        {
            SettingName = settingName,
            Description = description,
            ModuleName = moduleName,
            Type = settingValue.GetType(),
            ExampleData = exampleData,
            CategoryName = categoryName,
            AddedDirectlyInMemory = addedDirectlyInMemory,
            SubCategoryName = subCategoryName,
            ExampleDataJson = exampleDataJson
        };
        
        // After new setting is created we need to append a list of setting values. This is default which contains no
        //  entityId and entityId2. It is needed for appending setting values for other contexts.
        var anyDataType = GetSettingDataTypeById("SDT_DEFAULT");
        // Without a registered "SDT_DEFAULT" data type no definition is stored at all, so the
        // setting does not exist afterwards.
        if(anyDataType != null)
        {
            // The default value has no entity ids, so it can back every context once matching
            // reaches the lowest-priority type.
            var settingDefaultValue = new SettingEntityContextValue()
            {
                SettingDataTypeId = anyDataType.Id,
                EntityId = null,
                EntityId2 = null,
                Data = settingValue,
                IsDefault = true
            };
            // Also add JSON serialized data for near full fidelity
            settingDefaultValue.AddJsonData(_jsonConverter.SerializeObject(settingValue));
            // The default value is attached before saving, so a stored definition from this path
            // always has at least one value.
            newSetting.SettingValues.Add(settingDefaultValue);

            // Save the definition
            return CreateNewSettingDefinition(newSetting);
        }
        return new ServiceStatus(new[] { "Default Registered Data Type not found!" });
    }

    /// <summary>
    /// Unlike the overload above, this performs no validation and adds no default value, so lookups
    /// fail with "no setting values" until a value is appended.
    /// </summary>
    public ServiceStatus AddNewSetting(string settingName, string description,
        Type type, string moduleName,
        object exampleData = null,
        string categoryName = null,
        bool addedDirectlyInMemory = false,
        string subCategoryName = null)
    {
        // JSON example data for documentations
        string exampleDataJson = _jsonConverter.SerializeObject(exampleData);

        // Create the definition
        var newSetting = new SettingEntityContextDefinition
        {
            SettingName = settingName,
            Description = description,
            Type = type,
            ModuleName = moduleName,
            ExampleData = exampleData,
            CategoryName = categoryName,
            AddedDirectlyInMemory = addedDirectlyInMemory,
            SubCategoryName = subCategoryName,
            ExampleDataJson = exampleDataJson,
        };
        // Save the definition
        return CreateNewSettingDefinition(newSetting);
    }

    /// <summary>
    /// If a new setting definition is created then you need to append setting values e.g. for /Denmark/Active which contains the accual setting data
    /// This method is used by the Any type to always put some data into the SettingValues. So if you don't add any specific setting value then at least
    /// the setting will be accessible by /Denmark
    /// </summary>
    public ServiceStatus AppendOrUpdateSettingValue<ISettingDataType>(string settingName, object settingValue, string entityId = null, string entityId2 = null)
    {
        // The generic parameter shadows the interface name; it must be a concrete data type with a
        // parameterless constructor or Activator throws.
        PelveTix.Shared.Core.Definitions.Settings.ISettingDataType? dataType = CreateInstanceFromType(typeof(ISettingDataType));
        return AppendOrUpdateSettingValue(settingName, dataType, settingValue, entityId, entityId2);
    }

    /// <summary>
    /// If a new setting definition is created then you need to append setting values e.g. for /Denmark/Active which contains the accual setting data
    /// This method is used by the Any type to always put some data into the SettingValues. So if you don't add any specific setting value then at least
    /// the setting will be accessible by /Denmark
    /// </summary>
    public ServiceStatus AppendOrUpdateSettingValue(string settingName, ISettingDataType dataType, object settingValue, string? entityId = null, string? entityId2 = null)
    {
        // Values can only be appended to an existing definition; an unknown name returns a failed
        // status.
        if(_contextSettingListManager.Exist(settingName))
        {

            var settingDefinition = _contextSettingListManager.Get(settingName);


            if(settingValue == null)
            {
                return new ServiceStatus(new[] { "SettingValue has no setting value! Seems strange to append a setting value without any data!" });
            }
            // Exact type equality: a subtype of the definition's type is rejected even though it
            // would be assignable.
            if(settingDefinition.Type != settingValue.GetType())
            {
                return new ServiceStatus(new[] { $"SettingValue type: {settingValue.GetType()} differs from definition: {settingDefinition.Type}!" });
            }

            bool isDefault = false;
            // Only the default data type marks the value as default, which is part of the
            // duplicate key below.
            if(dataType is SettingDataTypeDefinition.SettingDefaultDataType)
            {
                isDefault = true;
            }

            // Empty strings count as missing here, although they are stored as given when not
            // required.
            if(dataType.EntityIdIsRequired && String.IsNullOrEmpty(entityId))
            {
                return new ServiceStatus(new[] { "SettingValue has an empty entityId. This type requires this to be set!" });
            }

            if(dataType.EntityId2IsRequired && String.IsNullOrEmpty(entityId2))
            {
                return new ServiceStatus(new[] { "SettingValue has an empty entityId2. This type requires this to be set!" });
            }

            SettingEntityContextValue settingContextValue = new SettingEntityContextValue()
            {
                SettingDataTypeId = dataType.Id,
                IsDefault = isDefault,
                EntityId = entityId,
                EntityId2 = entityId2,
                Data = settingValue
            };

            // Also add JSON serialized data for near full fidelity
            settingContextValue.AddJsonData(_jsonConverter.SerializeObject(settingValue));
            // Check if one with the same values already exists. If so then overwrite old first
            var oldSettingValue = settingDefinition.SettingValues.FirstOrDefault(x =>
            x.SettingDataTypeId == settingContextValue.SettingDataTypeId &&
            x.EntityId == settingContextValue.EntityId &&
            x.EntityId2 == settingContextValue.EntityId2 &&
            x.IsDefault == settingContextValue.IsDefault);
            // Identity is data type id plus both entity ids plus IsDefault; at most one value per
            // key is kept.
            if(null != oldSettingValue)
            {
                // First test out if the new one has the exact same JSON version. If so then we don't need to
                // overwrite the old one.
                bool removeOldSettingValue = true;
                // JSON comparison is exact, so a value that differs only in letter casing is
                // treated as changed and stored.
                if(String.Equals(oldSettingValue.GetJsonData(), settingContextValue.GetJsonData(), StringComparison.Ordinal))
                {
                    removeOldSettingValue = false;
                }

                if(removeOldSettingValue)
                {
                    settingDefinition.SettingValues.Remove(oldSettingValue);
                }
                else
                {
                    // Unchanged value: the existing entry is left in place and success is
                    // reported.
                    return new ServiceStatus(true);
                }
            }
            // The new value goes to the end of the list; order within a data type is otherwise
            // whatever the data type's Match uses.
            settingDefinition.SettingValues.Add(settingContextValue);
            return new ServiceStatus(true);
        }
        return new ServiceStatus(new[] { "Setting: " + settingName + " not found!" });

    }

    /// <summary>
    /// Try find the best match Setting Value based on incomming context
    /// </summary>
    public SettingEntityContextValue? GetSettingValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        // Every failure either throws or returns null depending on throwExceptionIfFailure; the
        // exception type varies by cause.
        if(String.IsNullOrEmpty(settingName))
        {
            if(throwExceptionIfFailure)
            {
                throw new ArgumentException("GetSettingValue failed! Setting name is empty!");
            }
            return null;
        }
        if(null == context)
        {
            if(throwExceptionIfFailure)
            {
                // The single string argument becomes the parameter name of ArgumentNullException,
                // not its message.
                throw new ArgumentNullException("GetSettingValue failed! Context empty!");
            }
            return null;
        }

        return GetSettingValue(settingName, CreateSettingDataTypeValidateParam(context), throwExceptionIfFailure);
    }

    /// <summary>
    /// Try find the best match Setting Value for the given user, tenant and claims
    /// </summary>
    public SettingEntityContextValue? GetSettingValue(string settingName, SettingDataTypeValidateParam matchParam, bool throwExceptionIfFailure = true)
    {
        if(String.IsNullOrEmpty(settingName))
        {
            if(throwExceptionIfFailure)
            {
                throw new ArgumentException("GetSettingValue failed! Setting name is empty!");
            }
            return null;
        }

        // Exist and Get are separate calls, so the null check below covers the definition going
        // away between them.
        if(_contextSettingListManager.Exist(settingName))
        {
            var setting = _contextSettingListManager.Get(settingName);
            if(null != setting)
            {
                // A definition with an empty value list is reported as an error rather than
                // falling through to "not found".
                if(setting.SettingValues != null && setting.SettingValues.Count > 0)
                {
                    // Loop setting types. The loop is based on each registered types sorting order.
                    // Return on first match.
                    foreach(var registeredDataTypeSetting in _registeredDataTypeSettings)
                    {
                        // First get the setting values related with the current registered type. If none then jump to next registerd type.
                        // This is to improve performance by reducing the iterations further down the code.
                        var settingData = setting.SettingValues.Where(x => x.SettingDataTypeId == registeredDataTypeSetting.Id).ToList();
                        // Match receives only values of its own data type; it may be called with
                        // an empty list and must return null then.
                        var matchItem = registeredDataTypeSetting.Match(matchParam, settingData);
                        if(null != matchItem)
                        {
                            return matchItem;
                        }
                    }
                }
                else
                {
                    if(throwExceptionIfFailure)
                    {
                        throw new ArgumentException("GetSettingValue failed! Setting: " + settingName + " has no setting values!");
                    }
                    return null;
                }
            }
            else
            {
                if(throwExceptionIfFailure)
                {
                    throw new ArgumentException("GetSettingValue failed! Setting: " + settingName + " has no definition!");
                }
                return null;
            }
        }
        // Reached both when the name is unknown and when no data type matched any value, so both
        // produce the same "not found" message.
        if(throwExceptionIfFailure)
        {
            throw new ArgumentException("GetSettingValue failed! Setting: " + settingName + " not found!");
        }
        return null;
    }

    /// <summary>
    /// Returns the setting value object in Type T. If not found or wrong type is found then an exception is thrown if
    /// parameter throwExceptionIfFailure = true.
    /// </summary>
    public T GetSettingValueByType<T>(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        return GetSettingValueByType<T>(GetSettingValue(settingName, context, throwExceptionIfFailure), settingName, throwExceptionIfFailure);
    }

    private T GetSettingValueByType<T>(SettingEntityContextValue? result, string settingName, bool throwExceptionIfFailure)
    {
        // With throwExceptionIfFailure false, value types get default(T), e.g. 0 or false, which
        // cannot be told apart from a stored value.
        if(null != result)
        {
            if(null != result.Data)
            {
                // Return the value
                if(result.Data.GetType() == typeof(T))
                {
                    // This is the type T expects. Return it
                    return (T)result.Data;
                }
                else
                {
                    // Covers subclasses and interfaces; boxed numbers do not convert, so a stored
                    // int requested as decimal fails here.
                    if(result.Data is T)
                    {
                        // They data returned is a subtype of type T.
                        return (T)result.Data;
                    }
                    else
                    {
                        if(throwExceptionIfFailure)
                        {
                            throw new ArgumentException("GetSettingValueByType failed! Value type differs from requested! Requested type: " + typeof(T).Name + ", Value type: " + result.Data.GetType().Name);
                        }
                        return default(T);
                    }
                }
            }
            else
            {
                if(throwExceptionIfFailure)
                {
                    throw new ArgumentException("GetSettingValueByType failed! Definition found but data is empty!");
                }
                return default(T);
            }
        }
        else
        {
            if(throwExceptionIfFailure)
            {
                throw new ArgumentException("GetSettingValueByType failed! SettingName: " + settingName + " not found!");
            }
            return default(T);
        }
    }

    /// <summary>
    /// Returns the setting value object as string. If not found or wrong type is found then an exception is thrown if
    /// parameter throwExceptionIfFailure = true.
    /// </summary>
    public string GetSettingStringValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        return GetSettingValueByType<string>(settingName, context, throwExceptionIfFailure);
    }

    /// <summary>
    /// Returns the setting value object as bool. If not found or wrong type is found then an exception is thrown if
    /// parameter throwExceptionIfFailure = true.
    /// </summary>
    public bool GetSettingBooleanValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        return GetSettingValueByType<bool>(settingName, context, throwExceptionIfFailure);
    }

    /// <summary>
    /// Returns the setting value object as int. If not found or wrong type is found then an exception is thrown if
    /// parameter throwExceptionIfFailure = true.
    /// </summary>
    public int GetSettingIntValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        return GetSettingValueByType<int>(settingName, context, throwExceptionIfFailure);
    }

    /// <summary>
    /// Returns the setting value object as decimal. If not found or wrong type is found then an exception is thrown if
    /// parameter throwExceptionIfFailure = true.
    /// </summary>
    public decimal GetSettingDecimalValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        return GetSettingValueByType<decimal>(settingName, context, throwExceptionIfFailure);
    }

    /// <summary>
    /// Returns the setting value object as double. If not found or wrong type is found then an exception is thrown if
    /// parameter throwExceptionIfFailure = true.
    /// </summary>
    public double GetSettingDoubleValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        return GetSettingValueByType<double>(settingName, context, throwExceptionIfFailure);
    }

    /// <summary>
    /// Returns the setting value object as DateTime. If not found or wrong type is found then an exception is thrown if
    /// parameter throwExceptionIfFailure = true.
    /// </summary>
    public DateTime GetSettingDateTimeValue(string settingName, HttpContext context, bool throwExceptionIfFailure = true)
    {
        return GetSettingValueByType<DateTime>(settingName, context, throwExceptionIfFailure);
    }

    /// <summary>
    /// Returns the setting value as string for the given user, tenant and claims. A value not found
    /// gives an empty string when returnEmptyStringIfNoValueFoundAndNullIsNotAllowed is set, and
    /// otherwise throws an ArgumentException.
    /// </summary>
    public string GetSettingStringValue(string settingName, SettingDataTypeValidateParam param, bool returnEmptyStringIfNoValueFoundAndNullIsNotAllowed = false)
    {
        bool throwExceptionIfFailure = !returnEmptyStringIfNoValueFoundAndNullIsNotAllowed;
        var value = GetSettingValueByType<string>(GetSettingValue(settingName, param, throwExceptionIfFailure), settingName, throwExceptionIfFailure);
        return value ?? (returnEmptyStringIfNoValueFoundAndNullIsNotAllowed ? string.Empty : null);
    }

    /// <summary>
    /// Returns the setting value as bool for the given user, tenant and claims. A value not found
    /// gives false when returnFalseIfNoValueFoundAndNullIsNotAllowed is set, and otherwise throws an
    /// ArgumentException.
    /// </summary>
    public bool GetSettingBooleanValue(string settingName, SettingDataTypeValidateParam param, bool returnFalseIfNoValueFoundAndNullIsNotAllowed = false)
    {
        bool throwExceptionIfFailure = !returnFalseIfNoValueFoundAndNullIsNotAllowed;
        return GetSettingValueByType<bool>(GetSettingValue(settingName, param, throwExceptionIfFailure), settingName, throwExceptionIfFailure);
    }

    /// <summary>
    /// Translation settings hold translation JSON on several levels. Every level whose data type
    /// matches the incomming context contributes, and a higher level (SortOrder) overrides a lower
    /// one per language and key.
    /// </summary>
    public string GetSettingTranslationAreaJsonValue(string settingName, HttpContext context, bool returnEmptyStringIfNoValueFoundAndNullIsNotAllowed = false)
    {
        return GetSettingTranslationAreaJsonValue(settingName, CreateSettingDataTypeValidateParam(context), returnEmptyStringIfNoValueFoundAndNullIsNotAllowed);
    }

    public string GetSettingTranslationAreaJsonValue(string settingName, SettingDataTypeValidateParam param, bool returnEmptyStringIfNoValueFoundAndNullIsNotAllowed = false)
    {
        var setting = String.IsNullOrEmpty(settingName) ? null : _contextSettingListManager.Get(settingName);
        var translationJsons = new List<string>();
        if(setting?.SettingValues != null)
        {
            // Lowest priority first, so the merge lets the higher levels win.
            foreach(var registeredDataTypeSetting in _registeredDataTypeSettings.Reverse())
            {
                var settingData = setting.SettingValues.Where(x => x.SettingDataTypeId == registeredDataTypeSetting.Id).ToList();
                if(registeredDataTypeSetting.Match(param, settingData)?.Data is string translationJson)
                {
                    translationJsons.Add(translationJson);
                }
            }
        }

        if(translationJsons.Count == 0)
        {
            if(returnEmptyStringIfNoValueFoundAndNullIsNotAllowed)
            {
                return string.Empty;
            }
            throw new ArgumentException("GetSettingTranslationAreaJsonValue failed! Setting: " + settingName + " has no translation value!");
        }

        return TranslationJsonMerger.Merge(translationJsons);
    }

    #region Private Methods

    /// <summary>
    /// Create a new definition (SettingName) where you must call AppendOrUpdateSettingValue also to set the setting Data
    /// </summary>
    private ServiceStatus CreateNewSettingDefinition(SettingEntityContextDefinition settingDefinition)
    {
        // Collects messages so a null definition and a missing name share one failure path.
        var resultMsgs = new List<string>();
        if(null == settingDefinition)
        {
            resultMsgs.Add("Definition is empty!");
        }
        else if(String.IsNullOrEmpty(settingDefinition.SettingName))
        {
            resultMsgs.Add("Setting name is missing!");
        }
        if(resultMsgs.Any())
        {
            return new ServiceStatus(resultMsgs);
        }
        else if(!_contextSettingListManager.Exist(settingDefinition.SettingName))
        {
            // TryAdd's result is ignored; a concurrent add of the same name still reports success
            // here.
            _contextSettingListManager.TryAdd(settingDefinition.SettingName, settingDefinition);
            return new ServiceStatus(true);
        }
        return new ServiceStatus(new[] { "Definition already exists with name: " + settingDefinition.SettingName + "!" });

    }

    /// <summary>
    /// Returns the first match in the sorted order if several data types share an id.
    /// </summary>
    private ISettingDataType? GetSettingDataTypeById(string id)
    {
        return _registeredDataTypeSettings.FirstOrDefault(x => x.Id == id);
    }

    /// <summary>
    /// Create instance of registered DataTypes
    /// </summary>
    private ISettingDataType? CreateInstanceFromType(Type type)
    {
        return (ISettingDataType?)Activator.CreateInstance(type);
    }

    /// <summary>
    /// Builds the match input from the signed-in user's id and claims plus the active tenant
    /// cookie.
    /// </summary>
    private SettingDataTypeValidateParam CreateSettingDataTypeValidateParam(HttpContext context)
    {
        SettingDataTypeValidateParam param = new SettingDataTypeValidateParam();
        if(null != context.User)
        {
            param.UserId = context.User.UserId();
            if(null != context.User.Claims)
            {
                param.Claims = context.User.Claims.Select(x => new AuthClaimModel
                {
                    Type = x.Type,
                    Value = x.Value,
                    Issuer = x.Issuer,
                    ValueType = x.ValueType
                }).ToList();
            }
        }
        // Tenant comes from the cookie regardless of whether a user is present.
        param.TenantId = context.GetActiveTenantIdCookie();
        return param;
    }
    #endregion
}
