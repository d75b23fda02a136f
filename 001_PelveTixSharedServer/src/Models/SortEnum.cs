/*
 * Exposes the two created-date sort orders as the GraphQL enum SortEnum; clients send
 * CREATEDUTC_ASC or CREATEDUTC_DESC.
 */
using GraphQL.Types;

namespace PelveTix.Shared.Server.Models
{
    public class SortEnum : EnumerationGraphType
    {
        public SortEnum()
        {
            Name = "SortEnum";
            Description = "Sort type";

            AddValue("CREATEDUTC_ASC", "Created date (utc)", Core.Types.SortType.CreatedUtcASC);
            AddValue("CREATEDUTC_DESC", "Created date (utc)", Core.Types.SortType.CreatedUtcDESC);
        }
    }
}
