/*
 * Builds tenant-scoped CustomFieldConfig objects through static factories. Each factory fixes one
 * pairing of DataType and FieldType and copies the caller's id, entity id, title, tab name and
 * anonymization flag unchanged. The option-based factories also turn two string arrays into JSON
 * text through SerializeObject, which gets a converter from AuthContractJsonConverterFactory on
 * every call. No state is kept between calls, so the methods can be used in any order, and each
 * returns a new object.
 */
using System.Text.Json;
using PelveTix.Auth.Contract.ConfigEntities.CustomFields;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;
using static PelveTix.Auth.Contract.ConfigEntities.CustomFields.CustomFieldConfig;

namespace PelveTix.Base.Core.Helpers;

public class CustomFieldCreator
{
    /// <summary>
    /// Free-text input: String data with the plain Input field type. The option JSON properties are
    /// left unset, as in every Input and Check factory.
    /// </summary>
    public static CustomFieldConfig InputString(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        // tenantId goes to the constructor and the other arguments are assigned in the object
        // initializer, which runs after the constructor, so any value the constructor gives these
        // properties is overwritten. The same pattern holds in every factory below.
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.String,
            FieldType = CustomFieldConfigType.Input,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// Differs from InputString only in FieldType (InputEmail). Code that must tell the two apart
    /// has to read FieldType, because DataType is String for both.
    /// </summary>
    public static CustomFieldConfig InputEmail(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.String,
            FieldType = CustomFieldConfigType.InputEmail,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// Phone counterpart of InputEmail: String data with FieldType InputPhone.
    /// </summary>
    public static CustomFieldConfig InputPhone(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.String,
            FieldType = CustomFieldConfigType.InputPhone,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// The only factory that uses FieldType Check, and it stores Bool data.
    /// </summary>
    public static CustomFieldConfig CheckBool(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.Bool,
            FieldType = CustomFieldConfigType.Check,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// The Input factories from here on keep FieldType Input and vary only DataType: Int here, then
    /// Date, Time, DateTime and Decimal.
    /// </summary>
    public static CustomFieldConfig InputInt(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.Int,
            FieldType = CustomFieldConfigType.Input,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// Date data type with the generic Input field type.
    /// </summary>
    public static CustomFieldConfig InputDate(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.Date,
            FieldType = CustomFieldConfigType.Input,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// Time data type with the generic Input field type.
    /// </summary>
    public static CustomFieldConfig InputTime(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.Time,
            FieldType = CustomFieldConfigType.Input,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// DateTime data, set apart from InputDate and InputTime only by this DataType value.
    /// </summary>
    public static CustomFieldConfig InputDateTime(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.DateTime,
            FieldType = CustomFieldConfigType.Input,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// Decimal data with the generic Input field type.
    /// </summary>
    public static CustomFieldConfig InputDecimal(
        string customFieldId,
        string title,
        string tabName,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.Decimal,
            FieldType = CustomFieldConfigType.Input,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName
        };
    }

    /// <summary>
    /// Drop field with String data. optionFields and optionValues are serialized separately into
    /// OptionFieldsJson and OptionValuesJson, and their lengths are not compared here, so keeping
    /// same-index entries paired is up to the caller. For example, fields ["A","B"] with values
    /// ["1"] are stored as given.
    /// </summary>
    public static CustomFieldConfig DropString(
        string customFieldId,
        string title,
        string tabName,
        string[] optionFields,
        string[] optionValues,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.String,
            FieldType = CustomFieldConfigType.Drop,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName,
            OptionFieldsJson = SerializeObject(optionFields),
            OptionValuesJson = SerializeObject(optionValues)
        };
    }

    /// <summary>
    /// Multi field with String data; the options are handled as in DropString.
    /// </summary>
    public static CustomFieldConfig MultiString(
        string customFieldId,
        string title,
        string tabName,
        string[] optionFields,
        string[] optionValues,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.String,
            FieldType = CustomFieldConfigType.Multi,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName,
            OptionFieldsJson = SerializeObject(optionFields),
            OptionValuesJson = SerializeObject(optionValues)
        };
    }

    /// <summary>
    /// Multi field with Int data. The options still arrive as string arrays, so nothing here checks
    /// that they are numeric.
    /// </summary>
    public static CustomFieldConfig MultiInt(
        string customFieldId,
        string title,
        string tabName,
        string[] optionFields,
        string[] optionValues,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.Int,
            FieldType = CustomFieldConfigType.Multi,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName,
            OptionFieldsJson = SerializeObject(optionFields),
            OptionValuesJson = SerializeObject(optionValues)
        };
    }

    /// <summary>
    /// Drop field with Int data. As in MultiInt, the option arrays are strings and are not checked
    /// as numbers here.
    /// </summary>
    public static CustomFieldConfig DropInt(
        string customFieldId,
        string title,
        string tabName,
        string[] optionFields,
        string[] optionValues,
        string customFieldEntityId,
        bool fieldNeedToBeAnonymized,
        string tenantId)
    {
        return new CustomFieldConfig(tenantId)
        {
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId,
            DataType = CustomFieldDataConfigType.Int,
            FieldType = CustomFieldConfigType.Drop,
            FieldNeedToBeAnonymized = fieldNeedToBeAnonymized,
            Title = title,
            TabName = tabName,
            OptionFieldsJson = SerializeObject(optionFields),
            OptionValuesJson = SerializeObject(optionValues)
        };
    }

    /// <summary>
    /// Shared JSON step for the option arrays. A new converter is obtained from
    /// AuthContractJsonConverterFactory on each call, and its settings decide the text stored in
    /// the option JSON properties.
    /// </summary>
    public static string SerializeObject(object value)
    {
        return AuthContractJsonConverterFactory.Create().SerializeObject(value);
    }
}
