/*
 * Passes an admin search and its tenant to the search service, with the same fixed arguments 2000
 * and false on every call.
 */
using PelveTix.Base.Server.Helpers.Search;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    public class SearchWebAppService
    {
        private readonly ISearchService _searchService;

        public SearchWebAppService(ISearchService searchService)
        {
            _searchService = searchService;
        }

        public System.Collections.Generic.IList<SearchResult> Search(string search, string tenantId)
        {
            var list = _searchService.Search(search, tenantId, 2000, false);
            return list;
        }
    }
}
