/*
 * One search hit: the matched entity's id, its display name and its SearchEnumType category.
 */
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Models.Search
{
    public class GetSearchModel 
    {
        public string EntityId { get; set; }
        public string EntityName { get; set; }
        public SearchEnumType EntityType { get; set; }
    }
}
