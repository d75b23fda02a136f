/*
 * Builds the view models for a custom field's property editor and turns a posted DTO back into an
 * AddCustomFieldModel for saving. GetCustomFieldClassModel picks the matching custom field class.
 * It uses either a data type and field type pair for a new field, or a stored field looked up by
 * id for an existing one. Both view-model builders start from that result and return its errors
 * early. BuildViewModel fills every setting with its default and then overwrites it with stored
 * values, splitting the tab path and stripping the entity prefix. CreateSaveModel validates the
 * DTO, joins the tab path again, converts option lists to JSON and serializes each additional
 * property by its setting type.
 */
using Newtonsoft.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.CustomField;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class CustomFieldDynamicPropertiesWebAppService
{
    private ICustomFieldService _customFieldService;
    private readonly ICustomFieldEntityService _customFieldEntityService;

    public CustomFieldDynamicPropertiesWebAppService(
        ICustomFieldService customFieldService,
        CustomFieldWebAppService customFieldWebAppService,
        ICustomFieldEntityService customFieldEntityService
    )
    {
        _customFieldService = customFieldService;
        _customFieldEntityService = customFieldEntityService;
    }

    /// <summary>
    /// Messages that CreateSaveModel puts into AddResult.ErrorMessage when its early checks fail.
    /// </summary>
    public const string SaveModelError_MissingModel = "No data.";
    public const string SaveModelError_MissingRequiredFields = "Missing required fields.";
    public const string SaveModelError_MissingCustomFieldEntityId = "Missing custom field entity id.";
    public const string SaveModelError_NotSameTextValueDropdown = "Not the same amount of texts/values for dropdown";

    #region GetViewModel

    /// <summary>
    /// Accepts exactly two shapes of input: DataType and FieldType both set with no id (new field),
    /// or both null with an id (existing field). Any mix, such as DataType set together with an id,
    /// falls to the error branch. If no class matches the type pair, CustomFieldClass stays null
    /// and the settings and display name are left unset.
    /// </summary>
    public CustomFieldPropertiesClassViewModel GetCustomFieldClassModel(CustomFieldPropertiesParams customFieldParams)
    {
        var model = new CustomFieldPropertiesClassViewModel
        {
            DataType = customFieldParams.DataType,
            FieldType = customFieldParams.FieldType,
            CustomFieldId = customFieldParams.CustomFieldId
        };

        // A fresh list of every known custom field class, searched below by its DataType and
        // FieldType pair.
        var customFieldClasses = new AddBaseSettings().GetCustomFieldClasses();

        if (customFieldParams.DataType != null
            && customFieldParams.FieldType != null
            && string.IsNullOrEmpty(customFieldParams.CustomFieldId))
        {
            // The entity name becomes null when no entity has that id, and the field key prefix is
            // then empty.
            model.CustomFieldEntityName = _customFieldEntityService.GetById(customFieldParams.CustomFieldEntityId)?.Name;
            model.CustomFieldClass = customFieldClasses.FirstOrDefault(x => x.DataType == customFieldParams.DataType && x.FieldType == customFieldParams.FieldType);
        }
        else if (customFieldParams.DataType == null
            && customFieldParams.FieldType == null
            && !string.IsNullOrEmpty(customFieldParams.CustomFieldId))
        {
            // The existing field's own stored DataType and FieldType choose the class, because the
            // params carry neither.
            model.CustomFieldModel = _customFieldService.Get(customFieldParams.CustomFieldId);
            if (model.CustomFieldModel != null)
            {
                model.CustomFieldEntityName = model.CustomFieldModel.CustomFieldEntityName;
                model.CustomFieldClass = customFieldClasses.FirstOrDefault(x => x.DataType == model.CustomFieldModel.DataType && x.FieldType == model.CustomFieldModel.FieldType);
            }
            else
            {
                model.Errors.Add("ERROR! Custom Field with id: " + customFieldParams.CustomFieldId + " not found!");
            }
        }
        else
        {
            model.Errors.Add("ERROR! Wrong arguments to invoke the component!");
            model.Errors.Add("Either specify dataType and fieldType or customFieldId");
        }

        // Settings and display name are filled only when a class matched, whichever branch ran.
        if (model.CustomFieldClass != null)
        {
            model.CustomFieldSettings = model.CustomFieldClass.GetCustomFieldsSettings();
            model.CustomFieldClassDisplayName = model.CustomFieldClass.DisplayName;
        }

        return model;
    }

    /// <summary>
    /// Produces the editor model: every setting of the resolved class with a value, taken from the
    /// stored field when one exists and otherwise from the setting's default.
    /// </summary>
    public CustomFieldPropertiesViewModel BuildViewModel(CustomFieldPropertiesParams customFieldParams)
    {
        var model = new CustomFieldPropertiesViewModel
        {
            Params = customFieldParams
        };

        var customFieldClassModel = GetCustomFieldClassModel(customFieldParams);
        if (customFieldClassModel == null)
        {
            model.Errors.Add("Error building view model. Custom field class is empty!");
            return model;
        }
        // An invalid class model stops here, so the returned model carries only its errors and no
        // settings.
        if (!customFieldClassModel.IsValid)
        {
            model.Errors.AddRange(customFieldClassModel.Errors);
            return model;
        }

        // Registers the entity-based prefix for the field key setting, for example entity "Event
        // Ticket" gives "event_ticket_". The additional-settings loop below looks this entry up to
        // strip the prefix from the stored key. TryAdd leaves an entry already present unchanged.
        model.PrefixedKeys.TryAdd(MandatoryBaseClass.FieldKey.Key, GetFieldKeyPrefixName(customFieldClassModel.CustomFieldEntityName));

        model.DisplayName = customFieldClassModel.CustomFieldClassDisplayName;

        // Every setting starts with Value set to its DefaultValue, which is what a new field
        // shows; the block below overwrites values only for an existing field.
        foreach (var customFieldSetting in customFieldClassModel.CustomFieldSettings)
        {
            model.CustomFieldSettingWithValues.Add(new()
            {
                Key = customFieldSetting.Key,
                HtmlId = customFieldSetting.HtmlId,
                DisplayName = customFieldSetting.DisplayName,
                Description = customFieldSetting.Description,
                ExampleValue = customFieldSetting.ExampleValue,
                DefaultValue = customFieldSetting.DefaultValue,
                Type = customFieldSetting.Type,
                IsAdditional = customFieldSetting.IsAdditional,
                Value = customFieldSetting.DefaultValue,
                IsMandatory = customFieldSetting.IsMandatory,
                CustomCssClass = customFieldSetting.CustomCssClass
            });
        }

        var customFieldModel = customFieldClassModel.CustomFieldModel;

        // Runs only for an existing field, found by id in GetCustomFieldClassModel.
        if (customFieldModel != null)
        {
            var titleSetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == MandatoryBaseClass.Title.Key);
            if (titleSetting != null)
            {
                titleSetting.Value = customFieldModel.Title;
            }

            var tabName = customFieldModel.TabName;
            string[] tabNamesArr = null;
            if (!string.IsNullOrEmpty(tabName))
            {
                // TabName is stored as "Tab/Category", so "General/Contact" gives tab "General"
                // and category "Contact". Empty segments are dropped, so "/Contact" yields only
                // "Contact", which then fills the tab. Segments after the second are ignored.
                tabNamesArr = tabName.Split("/", StringSplitOptions.RemoveEmptyEntries);
            }

            var tabSetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == MandatoryBaseClass.Tab.Key);
            if (tabSetting != null && tabNamesArr != null && tabNamesArr.Length >= 1)
            {
                tabSetting.Value = tabNamesArr[0];
            }

            var categorySetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == MandatoryBaseClass.Category.Key);
            if (categorySetting != null)
            {
                if (tabNamesArr != null && tabNamesArr.Length >= 2)
                {
                    categorySetting.Value = tabNamesArr[1];
                }
                else
                {
                    // With no second segment the category is cleared, so its default value is not
                    // shown for a field saved without a category.
                    categorySetting.Value = null;
                }
            }

            var dropdownFieldOptionTextsSetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == DropdownBaseClass.FieldOptions.Key);
            if (dropdownFieldOptionTextsSetting != null)
            {
                // The stored JSON array of option texts is turned back into the editable string
                // form that CreateSaveModel parses again.
                dropdownFieldOptionTextsSetting.Value = CustomFieldHelper.ConvertStringArrayJsonToString(customFieldModel.OptionFieldsJson);
            }

            var dropdownFieldValuesSetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == DropdownBaseClass.FieldValues.Key);
            if (dropdownFieldValuesSetting != null)
            {
                // Cleared first, so data types other than Text and Int show no option values; Int
                // arrays need their own converter.
                dropdownFieldValuesSetting.Value = null;

                if (customFieldModel.DataType == CustomFieldDataType.Text)
                {
                    dropdownFieldValuesSetting.Value = CustomFieldHelper.ConvertStringArrayJsonToString(customFieldModel.OptionValuesJson);
                }
                else if (customFieldModel.DataType == CustomFieldDataType.Int)
                {
                    dropdownFieldValuesSetting.Value = CustomFieldHelper.ConvertIntArrayJsonToString(customFieldModel.OptionValuesJson);
                }
            }

            var personalInformationSetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == MandatoryBaseFlagClass.PersonalInformation.Key);
            if (personalInformationSetting != null)
            {
                personalInformationSetting.Value = customFieldModel.FieldNeedToBeAnonymized;
            }

            var readOnlySetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == MandatoryBaseFlagClass.ReadOnly.Key);
            if (readOnlySetting != null)
            {
                readOnlySetting.Value = customFieldModel.ReadOnly;
            }

            var encryptedSetting = model.CustomFieldSettingWithValues.FirstOrDefault(x => x.Key == MandatoryBaseEncryptedFlagClass.Encryped.Key);
            if (encryptedSetting != null)
            {
                encryptedSetting.Value = customFieldModel.Encrypted;
            }

            // Additional settings come from the stored Items list, matched by Key. Each JsonValue
            // is materialized into an object of the setting's type; items that are missing or
            // empty keep the default.
            var additionalSettings = model.CustomFieldSettingWithValues.Where(x => x.IsAdditional).ToList();

            foreach (var additionalSetting in additionalSettings)
            {
                var itemJsonSetting = customFieldModel.AdditionalSettings.Items.FirstOrDefault(x => x.Key == additionalSetting.Key);
                if (itemJsonSetting != null && !string.IsNullOrEmpty(itemJsonSetting.JsonValue))
                {
                    var additionalSettingValue = SharedInstanceHelper.Create(additionalSetting.TypeAssemblyQualifiedName, itemJsonSetting.JsonValue);
                    additionalSetting.Value = additionalSettingValue;

                    // Only keys registered in PrefixedKeys with a string value are stripped; for
                    // example "event_ticket_seat" with prefix "event_ticket_" shows as "seat".
                    if (model.PrefixedKeys.TryGetValue(additionalSetting.Key, out var prefix)
                        && additionalSetting.Value is string currentAdditionalSettingValue)
                    {
                        additionalSetting.Value = RemovePrefix(currentAdditionalSettingValue, prefix);
                    }
                }
            }
        }

        return model;
    }

    /// <summary>
    /// Resolves the class the same way as BuildViewModel but copies only the display name and
    /// status, with no setting values.
    /// </summary>
    public CustomFieldPropertiesAddUpdateViewModel BuildAddUpdateViewModel(CustomFieldPropertiesParams customFieldParams)
    {
        var model = new CustomFieldPropertiesAddUpdateViewModel() { Params = customFieldParams };

        var customFieldClassModel = GetCustomFieldClassModel(customFieldParams);
        if (customFieldClassModel == null)
        {
            model.Errors.Add("Error building add update view model. Custom field class is empty!");
            return model;
        }
        if (!customFieldClassModel.IsValid)
        {
            model.Errors.AddRange(customFieldClassModel.Errors);
            return model;
        }

        model.DisplayName = customFieldClassModel.CustomFieldClassDisplayName;

        model.Status = customFieldClassModel.Status;

        return model;
    }

    #endregion GetViewModel

    #region PostViewModel

    /// <summary>
    /// Returns an AddResult in which ErrorMessage is set on any failure. SaveModel may already be
    /// filled when a later check fails, such as the lookup or the option-count check, so callers
    /// must test ErrorMessage before using it.
    /// </summary>
    public AddResult CreateSaveModel(CustomFieldPropertiesDto dto)
    {
        var result = new AddResult();

        if (dto == null)
        {
            result.ErrorMessage = SaveModelError_MissingModel;
            return result;
        }

        // Whitespace-only title or tab counts as missing; the category is optional.
        if (string.IsNullOrWhiteSpace(dto.Title) ||
             string.IsNullOrWhiteSpace(dto.TabName))
        {
            result.ErrorMessage = SaveModelError_MissingRequiredFields;
            return result;
        }

        if (string.IsNullOrEmpty(dto.CustomFieldEntityId))
        {
            result.ErrorMessage = SaveModelError_MissingCustomFieldEntityId;
            return result;
        }

        var tabName = dto.TabName;
        // Rebuilds the "Tab/Category" path that BuildViewModel splits; "General" plus "Contact"
        // becomes "General/Contact".
        if (!string.IsNullOrEmpty(dto.CategoryName))
        {
            tabName = tabName + "/" + dto.CategoryName;
        }

        result.SaveModel = new AddCustomFieldModel
        {
            CustomFieldEntityId = dto.CustomFieldEntityId,
            CustomFieldId = dto.CustomFieldId,
            Title = dto.Title,
            TabName = tabName,
            FieldNeedToBeAnonymized = dto.IsPersonal,
            Encrypted = dto.IsEncrypted,
            ReadOnly = dto.IsReadOnly
        };

        // A new field takes its types from the DTO. If either type is null, both keep the
        // AddCustomFieldModel defaults.
        if (string.IsNullOrEmpty(dto.CustomFieldId))
        {
            result.SaveModel.CustomFieldId = dto.CustomFieldId;

            if (dto.DataType != null && dto.FieldType != null)
            {
                result.SaveModel.DataType = (CustomFieldDataType)dto.DataType;
                result.SaveModel.FieldType = (CustomFieldType)dto.FieldType;
            }
        }
        else
        {
            // An existing field keeps its stored DataType and FieldType, so any types sent in the
            // DTO are ignored on update.
            var customFieldModel = _customFieldService.Get(dto.CustomFieldId);

            if (customFieldModel != null)
            {
                result.SaveModel.DataType = customFieldModel.DataType;
                result.SaveModel.FieldType = customFieldModel.FieldType;
            }
            else
            {
                result.ErrorMessage = "Custom Field not found with id: " + dto.CustomFieldId;
                return result;
            }
        }

        // Option texts are always parsed as strings, whatever the data type.
        result.SaveModel.OptionFieldsJson = CustomFieldHelper.ConvertStringToStringArrayJson(dto.OptionFields);

        string optionFieldValuesJson = null;
        // Option values are parsed by data type; for any type other than Text or Int they stay
        // null.
        if (result.SaveModel.DataType == CustomFieldDataType.Text)
        {
            optionFieldValuesJson = CustomFieldHelper.ConvertStringToStringArrayJson(dto.OptionValues);
        }
        else if (result.SaveModel.DataType == CustomFieldDataType.Int)
        {
            optionFieldValuesJson = CustomFieldHelper.ConvertStringToIntArrayJson(dto.OptionValues);
        }

        result.SaveModel.OptionValuesJson = optionFieldValuesJson;

        // Rejects a dropdown whose option texts and values differ in count, for example three
        // texts with two values.
        if (!CompareLengthTextOptionsAndValues(result.SaveModel.OptionFieldsJson, result.SaveModel.OptionValuesJson))
        {
            result.ErrorMessage = SaveModelError_NotSameTextValueDropdown;
            return result;
        }

        // Ensures an Items list exists before additional properties are appended to it.
        if (result.SaveModel.AdditionalSettings == null)
        {
            result.SaveModel.AdditionalSettings = new AuthCustomFieldAdditionalSettings();
        }

        if (result.SaveModel.AdditionalSettings.Items == null)
        {
            result.SaveModel.AdditionalSettings.Items = [];
        }

        // Each posted property is matched to a setting of the class chosen by the saved type pair,
        // by Key or HtmlId after double quotes are removed from the key. Properties with no
        // matching setting, or with no matching class, are dropped silently.
        if (dto.AdditionalProperties != null)
        {
            var customFieldClasses = new AddBaseSettings().GetCustomFieldClasses();

            var customFieldClass = customFieldClasses.FirstOrDefault(x => x.DataType == result.SaveModel.DataType && x.FieldType == result.SaveModel.FieldType);

            if (customFieldClass != null)
            {
                var customFieldSettings = customFieldClass.GetCustomFieldsSettings();

                foreach (var item in dto.AdditionalProperties)
                {
                    var key = item.Key.Replace("\"", "");
                    if (!string.IsNullOrEmpty(key))
                    {
                        var customFieldSetting = customFieldSettings.FirstOrDefault(x => x.Key == key || x.HtmlId == key);

                        if (customFieldSetting != null)
                        {
                            string value = null;

                            // A JsonElement value, as System.Text.Json yields for untyped values,
                            // is normalized as text by setting type. Any other value is built into
                            // an instance of the setting's type and serialized with Newtonsoft.
                            if (item.Value != null && item.Value.GetType() == typeof(JsonElement))
                            {
                                var currentValue = item.Value.ToString();

                                if (customFieldSetting.Type == typeof(decimal))
                                {
                                    // Comma becomes the decimal point and every character except
                                    // digits, dot and minus is stripped, so "1,5 kg" becomes
                                    // "1.5".
                                    currentValue = currentValue.Replace(",", ".");
                                    currentValue = Regex.Replace(currentValue, @"[^0-9\.\-]", "");
                                }

                                // Integer input with a decimal point or comma, e.g. "12.7" or
                                // "12,7", is rejected; otherwise only digits and minus are kept.
                                if (customFieldSetting.Type == typeof(int) || customFieldSetting.Type == typeof(long))
                                {
                                    if (currentValue.Contains('.') || currentValue.Contains(','))
                                    {
                                        result.ErrorMessage = "Whole number expected for " + customFieldSetting.DisplayName + ".";
                                        return result;
                                    }
                                    currentValue = Regex.Replace(currentValue, @"[^0-9\-]", "");
                                }

                                if (customFieldSetting.Type == typeof(bool))
                                {
                                    // Turns 0/1 flags into JSON booleans and lowercases the rest,
                                    // so "1" becomes "true" and "True" becomes "true".
                                    currentValue = currentValue.Replace("0", "false");
                                    currentValue = currentValue.Replace("1", "true");
                                    currentValue = currentValue.ToLower();
                                }

                                if (customFieldSetting.Type == typeof(string))
                                {
                                    // Only string values are wrapped as a quoted JSON string
                                    // literal, so abc is stored as "abc" with quotes; numbers and
                                    // booleans above are already valid JSON as they stand.
                                    currentValue = JsonConvert.SerializeObject(currentValue, customFieldSetting.Type, null);
                                }

                                value = currentValue;
                            }
                            else
                            {
                                var additionalSetting = SharedInstanceHelper.CreateWithValue(customFieldSetting.TypeAssemblyQualifiedName, item.Value);
                                value = JsonConvert.SerializeObject(additionalSetting, customFieldSetting.Type, null);
                            }

                            // Stored under the setting's canonical Key even when the match came by
                            // HtmlId, so BuildViewModel's lookup by Key finds it again. The type
                            // name stored with it lets the value be recreated.
                            result.SaveModel.AdditionalSettings.Items.Add(new AuthCustomFieldAdditionalSettingsItem()
                            {
                                Key = customFieldSetting.Key,
                                AssemblyQualifiedValueName = customFieldSetting.TypeAssemblyQualifiedName,
                                JsonValue = value
                            });
                        }
                    }
                }
            }
        }

        return result;
    }

    #endregion PostViewModel

    /// <summary>
    /// Lowercases the entity name, turns spaces into underscores and appends an underscore; "Event
    /// Ticket" gives "event_ticket_". Null or empty gives an empty prefix, which RemovePrefix then
    /// ignores.
    /// </summary>
    private string GetFieldKeyPrefixName(string customFieldEntityName)
    {
        if (string.IsNullOrEmpty(customFieldEntityName))
        {
            return string.Empty;
        }

        return customFieldEntityName.ToLower().Replace(" ", "_") + "_";
    }

    /// <summary>
    /// Strips the prefix only when the value starts with it, ignoring case; "Event_Ticket_Seat"
    /// with prefix "event_ticket_" gives "Seat". Any other value is returned unchanged.
    /// </summary>
    private static string RemovePrefix(string currentValue, string prefix)
    {
        if (string.IsNullOrEmpty(currentValue) || string.IsNullOrEmpty(prefix))
        {
            return currentValue;
        }

        if (!currentValue.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
        {
            return currentValue;
        }

        return currentValue[prefix.Length..];
    }

    /// <summary>
    /// Passes when both JSON strings are empty. Otherwise each side is parsed into an array, a null
    /// result counts as zero entries, and the counts must be equal, so two texts with no values
    /// fail.
    /// </summary>
    private static bool CompareLengthTextOptionsAndValues(string optionFieldOptionTextsJson, string optionFieldValuesJson)
    {
        if (string.IsNullOrEmpty(optionFieldOptionTextsJson) && string.IsNullOrEmpty(optionFieldValuesJson))
        {
            return true;
        }

        var optionFieldTextsArr = CustomFieldHelper.ConvertStringToStringArray(optionFieldOptionTextsJson) ?? [];
        var optionFieldValuesArr = CustomFieldHelper.ConvertStringToStringArray(optionFieldValuesJson) ?? [];

        return optionFieldTextsArr.Length == optionFieldValuesArr.Length;
    }
}
