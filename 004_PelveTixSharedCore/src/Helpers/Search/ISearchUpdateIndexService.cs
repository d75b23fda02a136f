using System.Collections.Generic;

namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Reindexes one entity type for the basic search index.
    /// </summary>
    public interface ISearchUpdateIndexService
    {
        LuceneEntityType Type { get; }

        void Update(string entityId, LuceneCrudType crudType, LuceneEntityType entityType);

        /// <summary>
        /// Ids for one tenant, used to compare against the index.
        /// </summary>
        List<string> GetIds(string tenantId);
    }
}
