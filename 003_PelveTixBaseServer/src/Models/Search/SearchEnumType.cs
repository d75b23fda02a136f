/*
 * Defines the GraphQL enum of search result types.
 */
using PelveTix.Shared.Core.Helpers.Search;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models.Search
{
    public class SearchEnumType : EnumerationGraphType
    {
        public SearchEnumType()
        {
            Name = "SearchEnumType";
            Description = "Search type";
            
            // The core enum is fully qualified because this class shares its name. The second
            // entry's GraphQL name, Custom_VP_Template_Basic, differs from its CLR value
            // VP_Template_Basic, so clients see and send the prefixed name.
            AddValue("VP_Template_GraphQL", "VP_Template_GraphQL", PelveTix.Shared.Core.Helpers.Search.SearchEnumType.VP_Template_GraphQL);
            AddValue("Custom_VP_Template_Basic", "Custom_VP_Template_Basic", PelveTix.Shared.Core.Helpers.Search.SearchEnumType.VP_Template_Basic);            
        }
    }
}
