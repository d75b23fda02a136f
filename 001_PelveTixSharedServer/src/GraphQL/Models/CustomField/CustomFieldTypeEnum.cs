/*
 * Exposes the core CustomFieldType values as the GraphQL enum CustomFieldTypeEnum, used by the
 * fieldType field of the custom field inputs and output types.
 */
using GraphQL.Types;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomField
{
    public class CustomFieldTypeEnum : EnumerationGraphType
    {
        public CustomFieldTypeEnum()
        {
            Name = "CustomFieldTypeEnum";
            Description = "Custom field type type";

            AddValue("INPUT", "Input", Core.Types.CustomFieldType.Input);
            AddValue("CHECKBOX", "Checkbox", Core.Types.CustomFieldType.Checkbox);
            // The descriptions differ in case from the names; DROPDOWN and MULTI_DROPDOWN are what
            // clients actually send.
            AddValue("DROPDOWN", "DropDown", Core.Types.CustomFieldType.DropDown);
            AddValue("MULTI_DROPDOWN", "MultiDropDown", Core.Types.CustomFieldType.MultiDropDown);
            AddValue("EMAIL", "Email", Core.Types.CustomFieldType.Email);
            AddValue("PHONE", "Phone", Core.Types.CustomFieldType.Phone);
        }
    }
}
