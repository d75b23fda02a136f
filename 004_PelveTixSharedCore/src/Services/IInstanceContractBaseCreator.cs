using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Search;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Creates instances for work that runs apart from the request scope (own transactions,
    /// background indexing).
    /// </summary>
    public interface IInstanceContractBaseCreator
    {
        /// <summary>
        /// A transaction handler of the base database; with createNewContext on a context of its
        /// own.
        /// </summary>
        IDbTransactionHandler CreateBaseDbTransactionHandler(bool createNewContext = true);
        ISearchConfiguration CreateSearchConfiguration(bool createNewContext = true);
        IAdvancedFilterConfiguration CreateAdvancedFilterConfiguration(bool createNewContext = true);
    }
}
