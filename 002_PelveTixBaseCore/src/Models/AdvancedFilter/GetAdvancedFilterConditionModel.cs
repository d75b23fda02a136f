/*
 * Describes one filter condition by display name, key and description, together with the
 * LuceneEntityType it applies to.
 */
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Models.AdvancedFilter
{
    public class GetAdvancedFilterConditionModel
    {
        public string FriendlyName { get; set; }
        public string ConditionKey { get; set; }
        public string Description { get; set; }
        public LuceneEntityType Entity { get; set; }
    }
}
