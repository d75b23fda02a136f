/*
 * Declares the GraphQL object type for a custom field value. It exposes both ids, the data type
 * through the enum type, one nullable field for each possible value kind, and non-null creation
 * and modification timestamps.
 */
using GraphQL.Types;

using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Server.GraphQL.Models.CustomField;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue
{
  public class CustomFieldValueType : ObjectGraphType<GetCustomFieldValueModel>
  {
    public CustomFieldValueType()
    {
      Field(h => h.CustomFieldValueId, false).Description("The id of the custom field value.");
      Field(h => h.CustomFieldId, false).Description("The id of the custom field.");
      // An explicit resolver is needed because the field name "type" differs from the source
      // property DataType.
      Field<CustomFieldDataTypeEnum>(
        "type",
        resolve: context => context.Source.DataType);
      Field<StringGraphType>("stringValue");
      Field<DecimalGraphType>("decimalValue");
      Field<IntGraphType>("intValue");
      Field<BooleanGraphType>("boolValue");
      Field<DateTimeGraphType>("dateTimeValue");
      Field<NonNullGraphType<DateTimeGraphType>>("createdUtc");
      Field<NonNullGraphType<DateTimeGraphType>>("modifiedUtc");
    }
  }
}
