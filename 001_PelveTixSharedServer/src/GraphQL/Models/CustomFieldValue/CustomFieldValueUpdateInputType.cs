/*
 * GraphQL input type "CustomFieldValueUpdateInput". The value, custom field and entity ids and the
 * data type are required, and there is one nullable slot for each kind of value.
 */
using GraphQL.Types;

using PelveTix.Shared.Server.GraphQL.Models.CustomField;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue
{
  public class CustomFieldValueUpdateInputType : InputObjectGraphType
  {
    #region "methods"

    #region constructors and destructors

    public CustomFieldValueUpdateInputType()
    {
      Name = "CustomFieldValueUpdateInput";
      Field<NonNullGraphType<StringGraphType>>("customFieldValueId");
      Field<NonNullGraphType<StringGraphType>>("customFieldId");
      Field<NonNullGraphType<StringGraphType>>("entityId");
      Field<NonNullGraphType<CustomFieldDataTypeEnum>>("dataType");
      // The schema does not link the filled slot to dataType, so any mix of the five value slots
      // is accepted, including none.
      Field<StringGraphType>("stringValue");
      Field<DecimalGraphType>("decimalValue");
      Field<IntGraphType>("intValue");
      Field<BooleanGraphType>("boolValue");
      Field<DateTimeGraphType>("dateTimeValue");
    }

    #endregion

    #endregion
  }
}
