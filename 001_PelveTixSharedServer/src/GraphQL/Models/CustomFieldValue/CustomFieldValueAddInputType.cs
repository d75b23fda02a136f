/*
 * Defines the GraphQL input CustomFieldValueAddInput for storing one custom field value on an
 * entity. The schema requires the ids and dataType but none of the six value fields, so it accepts
 * input in which every value is null.
 */
using GraphQL.Types;
using PelveTix.Shared.Server.GraphQL.Models.CustomField;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue
{
    public class CustomFieldValueAddInputType : InputObjectGraphType
    {
        public CustomFieldValueAddInputType()
        {
            Name = "CustomFieldValueAddInput";
            Field<NonNullGraphType<StringGraphType>>(name: "customFieldValueId");
            Field<NonNullGraphType<StringGraphType>>(name: "customFieldId");
            Field<NonNullGraphType<StringGraphType>>(name: "entityId");
            Field<NonNullGraphType<CustomFieldDataTypeEnum>>(name: "dataType");
            Field<StringGraphType>(name: "stringValue");
            Field<DecimalGraphType>(name: "decimalValue");
            Field<IntGraphType>(name: "intValue");
            Field<BooleanGraphType>(name: "boolValue");
            Field<DateTimeGraphType>(name: "dateTimeValue");
            // This is just a string; the schema does not check the 'hh:mm' format given in the
            // description.
            Field<StringGraphType>(name: "timeSpanValue", description: "Time as format 'hh:mm'");
        }
    }
}
