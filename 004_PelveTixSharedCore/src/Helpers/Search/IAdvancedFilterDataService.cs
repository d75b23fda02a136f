using System.Collections.Generic;

namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Supplies the filter conditions one entity type offers to a tenant.
    /// </summary>
    public interface IAdvancedFilterDataService
    {
        /// <summary>
        /// This is the E code for the Custom field search category
        /// </summary>
        LuceneEntityType EntityType { get; }

        List<AdvancedFilterCondition> GetAdvancedFilterConditions(string tenantId);
    }
}
