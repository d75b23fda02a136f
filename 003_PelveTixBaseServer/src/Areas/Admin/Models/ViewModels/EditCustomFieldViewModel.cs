using PelveTix.Auth.Contract.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    /// <summary>
    /// A stored custom field as the edit form shows it.
    /// </summary>
    public class EditCustomFieldViewModel
    {
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public string Title { get; set; }
        public string TabName { get; set; }
        /// <summary>
        /// Not nullable here, unlike the properties params, because a stored field has both types.
        /// </summary>
        public CustomFieldDataType DataType { get; set; }
        public CustomFieldType FieldType { get; set; }
        public bool FieldNeedToBeAnonymized { get; set; }
        public bool Encrypted { get; set; }
        /// <summary>
        /// The options travel as JSON strings; nothing in this model parses them.
        /// </summary>
        public string OptionFieldsJson { get; set; }
        public string OptionValuesJson { get; set; }
    }
}
