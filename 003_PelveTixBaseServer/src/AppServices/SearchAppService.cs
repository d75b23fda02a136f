/*
 * Turns a tenant's raw search hits into GetSearchModel items and converts each string entity type
 * to SearchEnumType.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Models.Search;
using PelveTix.Base.Server.Helpers.Search;

namespace PelveTix.Base.Server.AppServices
{
    public class SearchAppService
    {
        private readonly ISearchService _searchService;

        public SearchAppService(ISearchService searchService)
        {
            _searchService = searchService;
        }

        public IEnumerable<GetSearchModel> GetSearchResult(string text, int limit,string tenantId)
        {
            // The search always asks for up to 2000 hits whatever the limit is, and Take(limit)
            // trims the list after mapping. int.Parse throws if any EntityType is not a numeric
            // string.
            return _searchService.Search(text,tenantId, 2000).Select(x => new GetSearchModel()
            {
                EntityId = x.EntityId,
                EntityType = (Shared.Core.Helpers.Search.SearchEnumType)int.Parse(x.EntityType),
                EntityName = x.EntityName,
            }).Take(limit).AsEnumerable();
        }
    }
}
