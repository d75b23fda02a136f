/*
 * Builds custom field definitions for test data, with defaults for every setting. The constructor
 * first copies the arguments and adds optional sort order and field key entries to
 * AdditionalSettings. It then fills any empty entity id, tab name, title and name with fallback
 * values.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Base.Core.Definitions.TestData;

public class CustomFieldTestDataDefinition : ICustomFieldDefinition
{
    #region Constructors

    /// <summary>
    /// sortOrder: You can set a DB SortOrder for this CustomField
    /// fieldKey: You can specify a FieldKey for a CustomField
    /// </summary>
    public CustomFieldTestDataDefinition(
        string? customFieldEntityId = null,
        CustomFieldDataType dataType = CustomFieldDataType.String,
        CustomFieldType fieldType = CustomFieldType.String,
        string? name = null,
        string? tabName = "Custom Fields",
        string? title = "",
        bool fieldNeedToBeAnonymized = false,
        string? optionFieldsJson = null,
        string? optionValuesJson = null,
        bool encrypted = false,
        bool readOnly = false,
        decimal? sortOrder = null,
        string? fieldKey = null)
    {
        CustomFieldEntityId = customFieldEntityId;
        DataType = dataType;
        FieldType = fieldType;
        Name = name;
        TabName = tabName;
        Title = title;
        FieldNeedToBeAnonymized = fieldNeedToBeAnonymized;
        OptionFieldsJson = optionFieldsJson;
        OptionValuesJson = optionValuesJson;
        Encrypted = encrypted;
        ReadOnly = readOnly;

        // Items starts empty, so a definition without sortOrder or fieldKey carries no additional
        // settings.
        AdditionalSettings = new AuthCustomFieldAdditionalSettings
        {
            Items = []
        };

        if (sortOrder.HasValue)
        {
            // The sort order is serialized to JSON and stored under the SortOrder key, together
            // with its type's assembly-qualified name.
            AdditionalSettings.Items.Add(new AuthCustomFieldAdditionalSettingsItem
            {
                Key = MandatoryBaseClass.SortOrder.Key,
                AssemblyQualifiedValueName = MandatoryBaseClass.SortOrder.TypeAssemblyQualifiedName,
                JsonValue = SharedInstanceHelper.SerializeObject(sortOrder.Value)!
            });
        }

        if (!string.IsNullOrEmpty(fieldKey))
        {
            // Field keys are stored lowercased; for example, MyKey becomes mykey.
            fieldKey = fieldKey.ToLower();

            AdditionalSettings.Items.Add(new AuthCustomFieldAdditionalSettingsItem
            {
                Key = MandatoryBaseClass.FieldKey.Key,
                AssemblyQualifiedValueName = MandatoryBaseClass.FieldKey.TypeAssemblyQualifiedName,
                JsonValue = SharedInstanceHelper.SerializeObject(fieldKey)!
            });
        }

        #region Last Effort Values

        // Checks the argument rather than the property, but both hold the same value at this
        // point.
        if (string.IsNullOrEmpty(customFieldEntityId))
        {
            CustomFieldEntityId = TestCustomFieldDefinitions.CustomFieldEntityId_TestValueEntity;
        }

        if (string.IsNullOrEmpty(tabName))
        {
            TabName = "Custom Fields";
        }

        // Example: with an empty title and the default String data and field types, Title becomes
        // StringString.
        if (string.IsNullOrEmpty(title))
        {
            Title = dataType.ToString() + fieldType.ToString();
        }

        // Runs after the entity id and title fallbacks, because the name is built from both
        // results.
        if (string.IsNullOrEmpty(name))
        {
            var customFieldEntityName = CustomFieldEntityId;
            var customFieldEntityNameParts =
                CustomFieldEntityId!.Split("_", StringSplitOptions.RemoveEmptyEntries);

            // Example: entity id Foo_Bar_Baz splits into three parts, so the name starts with Baz;
            // an id made only of underscores gives no parts, and the whole id is used instead.
            if (customFieldEntityNameParts.Length != 0)
            {
                customFieldEntityName = customFieldEntityNameParts.Last();
            }

            // Continuing the example, with Title StringString the name becomes BazStringString.
            Name = $"{customFieldEntityName}{Title}";
        }

        #endregion
    }

    #endregion

    #region Properties

    public string? CustomFieldEntityId { get; set; }

    public CustomFieldDataType DataType { get; set; }

    public CustomFieldType FieldType { get; set; }

    public string? Name { get; set; }

    public string? TabName { get; set; }

    public string? Title { get; set; }

    public bool FieldNeedToBeAnonymized { get; set; }

    public string? OptionFieldsJson { get; set; }
    public string? OptionValuesJson { get; set; }

    public bool Encrypted { get; set; }

    public bool ReadOnly { get; set; }
    /// <summary>
    /// Always set by the constructor, so it is never null right after construction.
    /// </summary>
    public AuthCustomFieldAdditionalSettings AdditionalSettings { get; set; }

    #endregion
}
