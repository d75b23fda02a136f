/*
 * Defines the GraphQL input CustomFieldUpdateInput for changing a custom field. It repeats the
 * required fields of the add input but has no optionFieldsJson or optionValuesJson, so option
 * lists cannot be sent through this input.
 */
using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomField
{
    public class CustomFieldUpdateInputType : InputObjectGraphType
    {
        public CustomFieldUpdateInputType()
        {
            Name = "CustomFieldUpdateInput";
            Field<NonNullGraphType<StringGraphType>>(name: "customFieldId");
            Field<NonNullGraphType<StringGraphType>>(name: "customFieldEntityId");
            Field<NonNullGraphType<CustomFieldDataTypeEnum>>(name: "dataType");
            Field<NonNullGraphType<CustomFieldTypeEnum>>(name: "fieldType");
            Field<NonNullGraphType<StringGraphType>>(name: "title");
            Field<StringGraphType>(name: "tabName");
            Field<NonNullGraphType<BooleanGraphType>>(name: "fieldNeedToBeAnonymized");
        }
    }
}
