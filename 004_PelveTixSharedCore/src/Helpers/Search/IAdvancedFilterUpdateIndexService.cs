using System.Collections.Generic;

namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Reindexes one entity type when its data changes.
    /// </summary>
    public interface IAdvancedFilterUpdateIndexService
    {
        LuceneEntityType Type { get; }

        // When developer do something to data that will change something in the database.
        void Update(string entityId, LuceneCrudType crudType, LuceneEntityType entityType);

        /// <summary>
        /// The active ids let the index be compared against the database.
        /// </summary>
        List<string> GetAllActiveIdsInDatabase(string tenantId);
    }
}
