/*
 * Defines one custom field of an entity: its data and field type, name, tab and title, and
 * JSON-encoded option fields and values. It also carries flags for anonymizing, encryption and
 * read-only, plus additional settings, which is the only member that can be set.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
namespace PelveTix.Shared.Core.Models.CustomField
{
    public interface ICustomFieldDefinition
    {
        string CustomFieldEntityId { get; }
        CustomFieldDataType DataType { get; }
        CustomFieldType FieldType { get; }
        string Name { get; }
        string TabName { get; }
        string Title { get; }
        bool FieldNeedToBeAnonymized { get; }
        string OptionFieldsJson { get; }
        string OptionValuesJson { get; }
        bool Encrypted { get; }
        bool ReadOnly { get; }
        AuthCustomFieldAdditionalSettings AdditionalSettings { get; set; }

    }
}
