namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Document sent to the advanced filter index. TenantId keeps documents from different tenants
    /// apart.
    /// </summary>
    public class AdvancedFilterItem
    {
        public string EntityId { get; set; }
        public string SearchContent { get; set; }
        public string EntityType { get; set; }
        public string TenantId { get; set; }
        public string ParentId { get; set; }
    }
}
