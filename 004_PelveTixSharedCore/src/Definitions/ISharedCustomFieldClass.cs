/*
 * Describes one custom field by name, display name, data type and field type, along with its
 * custom field settings.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.Types;
namespace PelveTix.Shared.Core.Definitions
{
    public interface ISharedCustomFieldClass
    {
        string Name { get; }
        string DisplayName { get; }
        CustomFieldDataType DataType { get; }
        CustomFieldType FieldType { get; }
        IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings();
    }
}
