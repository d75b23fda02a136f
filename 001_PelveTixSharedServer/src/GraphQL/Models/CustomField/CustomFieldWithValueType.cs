/*
 * Returns a custom field definition together with one stored value, read from a
 * GetCustomFieldWithValueModel. The definition fields mirror the plain custom field type.
 * CustomFieldValueId and all the value fields are nullable, so a field without a stored value can
 * still be returned.
 */
using GraphQL.Types;
using PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomField
{
    public class CustomFieldWithValueType : ObjectGraphType<GetCustomFieldWithValueModel>
    {
        public CustomFieldWithValueType()
        {
            Field(h => h.CustomFieldId).Description("The id of the custom field.");
            Field(h => h.CustomFieldEntityId).Description("The id of the custom field entity.");
            Field(h => h.CustomFieldEntityName).Description("The name of the custom field entity.");
            Field<CustomFieldDataTypeEnum>("dataType", resolve: context => context.Source.DataType);
            Field<CustomFieldTypeEnum>("fieldType", resolve: context => context.Source.FieldType);
            Field(h => h.Title).Description("The title of the custom field.");
            Field(h => h.TabName).Description("The tab name of the custom field.");
            Field(h => h.OptionFieldsJson, nullable: true).Description("The fields of a dropdown.");
            Field(h => h.OptionValuesJson, nullable: true).Description("The values of a dropdown.");
            Field(h => h.CustomFieldValueId, nullable: true).Description("The id of the custom field value.");

            // These fields have no resolver, so the library's default resolver reads the source
            // property of the same name, and a null property gives a null field.
            Field<StringGraphType>("stringValue");
            Field<DecimalGraphType>("decimalValue");
            Field<IntGraphType>("intValue");
            Field<BooleanGraphType>("boolValue");
            // Date-time and time values go out as strings, whereas the add input takes
            // dateTimeValue as a DateTime.
            Field<StringGraphType>("dateTimeValue");
            Field<StringGraphType>("timeSpanValue");
        }
    }
}
