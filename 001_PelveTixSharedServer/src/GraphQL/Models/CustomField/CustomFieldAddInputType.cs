/*
 * Defines the GraphQL input object CustomFieldAddInput that a mutation takes to create a custom
 * field; dataType and fieldType reuse the custom field enums, so they arrive as core enum values
 * and not as strings.
 */
using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomField
{
    public class CustomFieldAddInputType : InputObjectGraphType
    {
        public CustomFieldAddInputType()
        {
            Name = "CustomFieldAddInput";
            Field<NonNullGraphType<StringGraphType>>(name: "customFieldId");
            Field<NonNullGraphType<StringGraphType>>(name: "customFieldEntityId");
            Field<NonNullGraphType<CustomFieldDataTypeEnum>>(name: "dataType");
            Field<NonNullGraphType<CustomFieldTypeEnum>>(name: "fieldType");
            Field<NonNullGraphType<StringGraphType>>(name: "title");
            Field<StringGraphType>(name: "tabName");
            Field<NonNullGraphType<BooleanGraphType>>(name: "fieldNeedToBeAnonymized");
            // The two option fields are optional JSON strings, and nothing here parses them, so
            // malformed JSON still passes schema validation.
            Field<StringGraphType>(name: "optionFieldsJson");
            Field<StringGraphType>(name: "optionValuesJson");
        }
    }
}
