/*
 * Combines a custom field's definition (types, title, tab, option JSON, encryption and read-only
 * flags) with one entity's value for it, one nullable slot per data type and date-time and time
 * span as strings. Additional settings are stored as a JSON string and rebuilt through
 * CustomFieldHelper, and SortOrder and FieldKey are derived from those settings.
 */
using PelveTix.Shared.Core.Helpers.CustomField;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.CustomField
{
    public class CustomFieldWithValueModel
    {
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
        public string? Title { get; set; }
        public string? TabName { get; set; }
        public string? OptionFieldsJson { get; set; }
        public string? OptionValuesJson { get; set; }
        public string? CustomFieldEntityName { get; set; }
        public string? CustomFieldValueId { get; set; }
        public string? EntityId { get; set; }
        public string? StringValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public string? DateTimeValue { get; set; }
        public string? TimeSpanValue { get; set; }
        public bool Encrypted { get; set; }
        public bool ReadOnly { get; set; }
        public string? AdditionalSettingsJson { get; set; }
        
        /// <summary>
        /// Computed on every access from AdditionalSettingsJson, so a changed JSON string shows at
        /// once; each read of SortOrder or FieldKey also calls this helper again.
        /// </summary>
        public AuthCustomFieldAdditionalSettings? AdditionalSettings => CustomFieldHelper.CreateAdditionalSettings(AdditionalSettingsJson);

        /// <summary>
        /// Reads the sort order out of the settings built above, through CustomFieldHelper.
        /// </summary>
        public decimal SortOrder => CustomFieldHelper.GetSortOrder(AdditionalSettings);
        public string? FieldKey => CustomFieldHelper.GetFieldKey(AdditionalSettings);
    }
}
