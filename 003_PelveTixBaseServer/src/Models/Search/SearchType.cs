/*
 * Exposes one search hit as a GraphQL object with the matched entity's id, name and type.
 */
using PelveTix.Base.Core.Models.Search;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Search
{
    public class SearchType : ObjectGraphType<GetSearchModel>
    {
        #region Constructors and Destructors

        public SearchType()
        {
            Field(h => h.EntityId).Description("The id of the search result.");
            Field(h => h.EntityName).Description("The name of the search result.");
            // An explicit resolver returns the model's EntityType, which SearchEnumType renders by
            // its GraphQL name; for example, VP_Template_Basic comes out as
            // Custom_VP_Template_Basic.
            Field<SearchEnumType>("entityType", resolve: context => context.Source.EntityType);
        }

        #endregion Constructors and Destructors
    }
}
