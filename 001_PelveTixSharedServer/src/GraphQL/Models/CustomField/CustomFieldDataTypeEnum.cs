/*
 * Maps the core CustomFieldDataType values to the GraphQL enum CustomFieldDataTypeEnum, which the
 * custom field output types and the add and update inputs share.
 */
using GraphQL.Types;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.GraphQL.Models.CustomField
{
    public class CustomFieldDataTypeEnum : EnumerationGraphType
    {
        public CustomFieldDataTypeEnum()
        {
            Name = "CustomFieldDataTypeEnum";
            Description = "Custom field type type";

            // The second argument is only a description; clients use the upper-case first
            // argument, so DATETIME in a query becomes CustomFieldDataType.DateTime.
            AddValue("STRING", "String", Core.Types.CustomFieldDataType.String);
            AddValue("INT", "Int",  Core.Types.CustomFieldDataType.Int);
            AddValue("DECIMAL", "Decimal", Core.Types.CustomFieldDataType.Decimal);
            AddValue("DATE", "Date", Core.Types.CustomFieldDataType.Date);
            AddValue("TIME", "Time", Core.Types.CustomFieldDataType.Time);
            AddValue("BOOL", "Bool", Core.Types.CustomFieldDataType.Bool);
            AddValue("DATETIME", "DateTime", Core.Types.CustomFieldDataType.DateTime);
        }
    }
}
