namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Write side of the advanced filter index. The bool results report whether each
    /// single-document operation succeeded.
    /// </summary>
    public interface IAdvancedFilterConfiguration
    {
        bool AddDocument(AdvancedFilterItem item, LuceneEntityType luceneType);

        bool UpdateDocument(AdvancedFilterItem item, LuceneEntityType luceneType);

        bool DeleteDocument(string entityId, string tenantId, LuceneEntityType luceneType);

        void CreateIndex();

        void DeleteAll();

        /// <summary>
        /// Sends one item to add, update or delete according to crudType.
        /// </summary>
        void HandleDocument(AdvancedFilterItem item, LuceneCrudType crudType, LuceneEntityType luceneEntityType);
    }
}
