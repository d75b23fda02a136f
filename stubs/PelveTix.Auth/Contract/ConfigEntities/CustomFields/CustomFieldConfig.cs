// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Auth.Contract.ConfigEntities.CustomFields
{
    /// <summary>
    /// A custom field that a tenant's configuration defines. The tenant id is set at construction.
    /// </summary>
    public class CustomFieldConfig
    {
        public CustomFieldConfig(string tenantId)
        {
            TenantId = tenantId;
        }

        public string TenantId { get; set; }
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public string Title { get; set; }
        public string TabName { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
        public bool FieldNeedToBeAnonymized { get; set; }
        public bool IsEncrypted { get; set; }
        public string OptionFieldsJson { get; set; }
        public string OptionValuesJson { get; set; }
    }

    /// <summary>
    /// The data type names used in configuration files, as values of CustomFieldDataType.
    /// </summary>
    public static class CustomFieldDataConfigType
    {
        public const CustomFieldDataType String = CustomFieldDataType.String;
        public const CustomFieldDataType Text = CustomFieldDataType.String;
        public const CustomFieldDataType text = CustomFieldDataType.String;
        public const CustomFieldDataType Int = CustomFieldDataType.Int;
        public const CustomFieldDataType Decimal = CustomFieldDataType.Decimal;
        public const CustomFieldDataType Date = CustomFieldDataType.Date;
        public const CustomFieldDataType Bool = CustomFieldDataType.Bool;
        public const CustomFieldDataType Time = CustomFieldDataType.Time;
        public const CustomFieldDataType DateTime = CustomFieldDataType.DateTime;
    }

    /// <summary>
    /// The field type names used in configuration files, as values of CustomFieldType.
    /// </summary>
    public static class CustomFieldConfigType
    {
        public const CustomFieldType Input = CustomFieldType.Input;
        public const CustomFieldType singleline = CustomFieldType.Input;
        public const CustomFieldType InputEmail = CustomFieldType.Email;
        public const CustomFieldType InputPhone = CustomFieldType.Phone;
        public const CustomFieldType Check = CustomFieldType.Checkbox;
        public const CustomFieldType Drop = CustomFieldType.DropDown;
        public const CustomFieldType Multi = CustomFieldType.MultiDropDown;
    }
}
