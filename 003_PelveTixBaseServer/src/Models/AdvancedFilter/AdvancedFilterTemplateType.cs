using PelveTix.Base.Core.Models.AdvancedFilter;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.AdvancedFilter
{
    /// <summary>
    /// A saved advanced filter template with its terms.
    /// </summary>
    public class AdvancedFilterTemplateType : ObjectGraphType<GetAdvancedFilterTemplateModel>
    {
        public AdvancedFilterTemplateType()
        {
            Field<StringGraphType>("advancedFilterTemplateId");
            Field<StringGraphType>("name");
            Field<ListGraphType<AdvancedFilterTermType>>("filter");
        }
    }
}
