using GraphQL.Types;
using PelveTix.Shared.Server.GraphQL.Models.AdvancedFilter;

namespace PelveTix.Base.Server.Models.AdvancedFilter
{
    /// <summary>
    /// Input for updating an advanced filter template. Entity and userTemplate cannot be set here.
    /// </summary>
    public class AdvancedFilterTemplateUpdateInputType : InputObjectGraphType
    {
        public AdvancedFilterTemplateUpdateInputType()
        {
            Name = "AdvancedFilterTemplateUpdateInput";
            Field<NonNullGraphType<StringGraphType>>("advancedFilterTemplateId");
            Field<NonNullGraphType<StringGraphType>>("name");
            Field<NonNullGraphType<ListGraphType<AdvancedFilterConditionFilterType>>>("filter");
        }
    }
}
