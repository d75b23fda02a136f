using PelveTix.Base.Core.Models.AdvancedFilter;
using GraphQL.Types;
using PelveTix.Shared.Server.GraphQL.Models.AdvancedFilter;

namespace PelveTix.Base.Server.Models.AdvancedFilter
{
    /// <summary>
    /// One term of a saved advanced filter template.
    /// </summary>
    public class AdvancedFilterTermType : ObjectGraphType<GetAdvancedFilterTermModel>
    {
        public AdvancedFilterTermType()
        {
            Field<StringGraphType>("term");
            Field<BooleanGraphType>("has");
            // Values are exposed under the names that AdvancedFilterEntityEnum defines.
            Field<AdvancedFilterEntityEnum>("entity");
        }
    }
}
