namespace PelveTix.Base.Server.Helpers.Search
{
    /// <summary>
    /// One hit of the full-text search, with its Lucene score.
    /// </summary>
    public class SearchResult
    {
        public string EntityId { get; set; }
        public string EntityName { get; set; }
        public string EntityType { get; set; }
        public string SearchContent { get; set; }
        public float Score { get; set; }
    }
}
