/*
 * Holds a named counter for each tenant: CounterId names it and Count keeps its current long
 * value.
 */
using PelveTix.Shared.Core.Data;

namespace PelveTix.Base.Core.Data.Entities
{
    public class FriendlyIdCounter : TenantEntity
    {
        public FriendlyIdCounter(string tenantId) : base(tenantId)
        {
        }
        public string CounterId { get; set; }
        public long Count { get; set; }
    }
}
