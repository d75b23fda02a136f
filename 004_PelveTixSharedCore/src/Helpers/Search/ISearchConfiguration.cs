namespace PelveTix.Shared.Core.Helpers.Search
{
    public interface ISearchConfiguration
    {
        // Add one document to the index.
        bool AddDocument(SearchItem item, LuceneEntityType type);

        // Update one document and it's existing index.
        bool UpdateDocument(SearchItem item, LuceneEntityType type);

        // Delete one document and it's existing index.
        bool DeleteDocument(string entityId, string tenantId, LuceneEntityType type);

        // This is one off to create the Lucene indexes
        void CreateIndex();

        /// <summary>
        /// Sends one item to add, update or delete according to crudType.
        /// </summary>
        void HandleDocument(SearchItem item, LuceneCrudType crudType, LuceneEntityType luceneEntityType);
    }
}
