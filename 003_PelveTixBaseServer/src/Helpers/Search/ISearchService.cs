/*
 * Contract for tenant-scoped text search and for a CheckAndReport call that takes two ID lists
 * with their sources, a tenant, an entity type and a CRUD kind.
 */
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Base.Server.Helpers.Search;
using System.Collections.Generic;

namespace PelveTix.Base.Server.Helpers.Search
{
    public interface ISearchService
    {
        /// <summary>
        /// By default it returns up to 2000 results and does not require an exact match.
        /// </summary>
        List<SearchResult> Search(string searchText,string tenantId, int limit = 2000, bool exactMatch = false);
        void CheckAndReport(List<string> masterIds, string masterSource, List<string> checkIds, string checkSource, string tenantId, LuceneEntityType entityType,
            LuceneCrudType crud);
    }
}
