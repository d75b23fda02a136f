// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A custom field definition as the auth contract carries it.
    /// </summary>
    public class AuthCustomFieldModel
    {
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public string CustomFieldEntityName { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
        public string Title { get; set; }
        public string TabName { get; set; }
        public bool FieldNeedToBeAnonymized { get; set; }
        public string OptionFieldsJson { get; set; }
        public string OptionValuesJson { get; set; }
        public bool Encrypted { get; set; }
        public bool ReadOnly { get; set; }
        public AuthCustomFieldAdditionalSettings AdditionalSettings { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }

    /// <summary>
    /// Extra settings of a custom field, as a list of items.
    /// </summary>
    public class AuthCustomFieldAdditionalSettings
    {
        public List<AuthCustomFieldAdditionalSettingsItem> Items { get; set; } = new List<AuthCustomFieldAdditionalSettingsItem>();
    }

    /// <summary>
    /// One setting: its key, its value as JSON with the assembly-qualified name of the value's
    /// type, and the value itself once rebuilt.
    /// </summary>
    public class AuthCustomFieldAdditionalSettingsItem
    {
        public string Key { get; set; }
        public string AssemblyQualifiedValueName { get; set; }
        public string JsonValue { get; set; }
        public object Value { get; set; }
    }
}
