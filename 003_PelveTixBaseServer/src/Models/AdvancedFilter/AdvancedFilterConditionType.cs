/*
 * Exposes an advanced filter condition to GraphQL as an object type whose four fields are resolved
 * by name from GetAdvancedFilterConditionModel, with entity rendered through
 * AdvancedFilterEntityEnum.
 */
using PelveTix.Base.Core.Models.AdvancedFilter;
using GraphQL.Types;
using PelveTix.Shared.Server.GraphQL.Models.AdvancedFilter;

namespace PelveTix.Base.Server.Models.AdvancedFilter
{
    public class AdvancedFilterConditionType : ObjectGraphType<GetAdvancedFilterConditionModel>
    {
        public AdvancedFilterConditionType()
        {
            Field<StringGraphType>("friendlyName");
            Field<StringGraphType>("conditionKey");
            Field<StringGraphType>("description");
            Field<AdvancedFilterEntityEnum>("entity");
        }
    }
}
