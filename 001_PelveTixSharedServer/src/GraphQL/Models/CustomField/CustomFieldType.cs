/*
 * Returns a GetCustomFieldModel over GraphQL as a custom field definition. Most fields are bound
 * by expression and take their names and types from the model properties. dataType and fieldType
 * use explicit resolvers, so they are typed by the custom field enums and not inferred from the
 * property types.
 */
using GraphQL.Types;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomField
{
    public class CustomFieldType : ObjectGraphType<GetCustomFieldModel>
    {
        public CustomFieldType()
        {
            Field(h => h.CustomFieldId).Description("The id of the custom field.");
            Field(h => h.CustomFieldEntityId).Description("The id of the custom field entity.");
            Field(h => h.CustomFieldEntityName).Description("The name of the custom field entity.");
            Field<CustomFieldDataTypeEnum>("dataType", resolve: context => context.Source.DataType);
            Field<CustomFieldTypeEnum>("fieldType", resolve: context => context.Source.FieldType);
            Field(h => h.Title).Description("The title of the custom field.");
            Field(h => h.TabName).Description("The tab name of the custom field.");
            Field(h => h.FieldNeedToBeAnonymized).Description("If the field is personally.");
            // Only the two option fields are declared nullable; the other expression-bound string
            // fields default to non-null, so a null Title or TabName is reported as a field error.
            Field(h => h.OptionFieldsJson, nullable: true).Description("The fields of a dropdown.");
            Field(h => h.OptionValuesJson, nullable: true).Description("The values of a dropdown.");

            // Naming the field with nameof keeps it tied to the property, and the default resolver
            // reads CreatedUtc from the source.
            Field<NonNullGraphType<DateTimeGraphType>>(nameof(GetCustomFieldModel.CreatedUtc));
            Field<NonNullGraphType<DateTimeGraphType>>(nameof(GetCustomFieldModel.ModifiedUtc));
        }
    }
}
