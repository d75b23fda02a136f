namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Document sent to the basic search index for one tenant.
    /// </summary>
    public class SearchItem
    {
        public string EntityId { get; set; }
        public string EntityName { get; set; }
        public string SearchContent { get; set; }
        public string EntityType { get; set; }
        public string TenantId { get; set; }
    }
}
