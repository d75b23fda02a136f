/*
 * Plain property bag for a custom field definition, carrying the same fields as the add input;
 * CustomFieldValueItem.CustomField refers to it.
 */
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.Models.CustomFieldValue
{
    public class CustomFieldItem
    {
        public string CustomFieldId { get; set; }

        public string CustomFieldEntityId { get; set; }

        public CustomFieldDataType DataType { get; set; }

        public string Title { get; set; }

        public string TabName { get; set; }

        public bool FieldNeedToBeAnonymized { get; set; }

        public CustomFieldType FieldType { get; set; }

        /// <summary>
        /// The option fields are kept as raw JSON strings, and nothing here parses them.
        /// </summary>
        public string OptionFieldsJson { get; set; }

        public string OptionValuesJson { get; set; }
    }
}
