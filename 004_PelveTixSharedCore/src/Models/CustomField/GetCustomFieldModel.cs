using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.CustomField
{
    /// <summary>
    /// Custom field definition returned to callers. The option lists travel as JSON strings rather
    /// than typed collections.
    /// </summary>
    public class GetCustomFieldModel : ReturnBaseModel
    {
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        /// <summary>
        /// The storage type of the value, kept separate from FieldType, which sets how the field is
        /// edited.
        /// </summary>
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
        public string Title { get; set; }
        public string TabName { get; set; }
        public bool FieldNeedToBeAnonymized { get; set; }
        public string OptionFieldsJson { get; set; }
        public string OptionValuesJson { get; set; }
        public string CustomFieldEntityName { get; set; }
    }
}
