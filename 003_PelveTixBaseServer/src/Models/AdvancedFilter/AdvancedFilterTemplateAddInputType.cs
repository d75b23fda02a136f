/*
 * Declares the GraphQL input object AdvancedFilterTemplateAddInput used to create a filter
 * template; the id, name, entity and filter list must be sent, while userTemplate may be left out.
 */
using GraphQL.Types;
using PelveTix.Shared.Server.GraphQL.Models.AdvancedFilter;

namespace PelveTix.Base.Server.Models.AdvancedFilter
{
    public class AdvancedFilterTemplateAddInputType : InputObjectGraphType
    {
        public AdvancedFilterTemplateAddInputType()
        {
            Name = "AdvancedFilterTemplateAddInput";
            Field<NonNullGraphType<StringGraphType>>("advancedFilterTemplateId");
            Field<NonNullGraphType<StringGraphType>>("name");
            Field<NonNullGraphType<AdvancedFilterEntityEnum>>("entity");
            // The list itself is required but may be empty, and its items are not wrapped in
            // NonNull.
            Field<NonNullGraphType<ListGraphType<AdvancedFilterConditionFilterType>>>("filter");
            Field<BooleanGraphType>("userTemplate");
        }
    }
}
