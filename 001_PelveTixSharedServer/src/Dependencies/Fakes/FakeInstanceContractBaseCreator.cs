/*
 * Factory that returns the fake custom field services, transaction handler and search and filter
 * configurations. Each call builds a new instance, and the clearStorage and createNewContext flags
 * are ignored. The fake services and handler shown here keep no state, so separate instances share
 * nothing.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
    /// <summary>
    /// Use for testing
    /// </summary>
    public class FakeInstanceContractBaseCreator : IInstanceContractBaseCreator
    {
        /// <summary>
        /// clearStorage has no effect because the fake service stores nothing to clear.
        /// </summary>
        public ICustomFieldService CreateCustomFieldService(bool clearStorage = false)
        {
            return new FakeCustomFieldService();
        }

        public ICustomFieldValueService CreateCustomFieldValueService(bool clearStorage = false)
        {
            return new FakeCustomFieldValueService();
        }

        public ICustomFieldEntityService CreateCustomFieldEntityService(bool clearStorage = false)
        {
            return new FakeCustomFieldEntityService();
        }

        /// <summary>
        /// A new handler on every call, whatever createNewContext says.
        /// </summary>
        public IDbTransactionHandler CreateBaseDbTransactionHandler(bool createNewContext = true)
        {
            return new FakeDatabaseTransactionHandler();
        }

        public ISearchConfiguration CreateSearchConfiguration(bool createNewContext = true)
        {
            return new FakeSearchConfiguration();
        }

        public IAdvancedFilterConfiguration CreateAdvancedFilterConfiguration(bool createNewContext = true)
        {
            return new FakeAdvancedFilterConfiguration();
        }
    }
}
