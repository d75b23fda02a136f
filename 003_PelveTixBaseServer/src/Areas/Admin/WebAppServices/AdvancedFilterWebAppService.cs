/*
 * Turns the admin page's raw filter input into a call to the advanced filter service.
 */
using System.Linq;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    public class AdvancedFilterWebAppService
    {
        private readonly IAdvancedFilterService _advancedFilterService;

        public AdvancedFilterWebAppService(IAdvancedFilterService advancedFilterService)
        {
            _advancedFilterService = advancedFilterService;
        }

        public System.Collections.Generic.IList<AdvancedFilterSearchResult> Search(string search, int entityId, string tenantId, string parentIds)
        {
            // Each semicolon-separated part becomes one positive term for the requested entity.
            // For example, search "a;b" with entityId 2 gives two items, both with Has = true and
            // Entity 2. An empty search sends no terms, and an empty parentIds sends null rather
            // than an empty list.
            string[] terms = string.IsNullOrEmpty(search) ? new string[] { } : search.Split(";");
            var searchResult = _advancedFilterService.Search(
                (LuceneEntityType) entityId,  
                terms.Select(x => new AdvancedFilterSearchItem() {Entity = (LuceneEntityType) entityId, Has = true, Term = x}).ToList(), 
                tenantId,
                string.IsNullOrEmpty(parentIds) ? null : parentIds.Split(";").ToList());

            return searchResult;
        }
    }
}
