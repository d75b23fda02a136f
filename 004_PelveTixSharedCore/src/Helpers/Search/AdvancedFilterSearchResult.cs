namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// One hit returned from the advanced filter index.
    /// </summary>
    public class AdvancedFilterSearchResult
    {
        public string EntityId { get; set; }
        public string EntityName { get; set; }
        public string SearchContent { get; set; }
        public string EntityType { get; set; }
        /// <summary>
        /// Relevance score of the hit.
        /// </summary>
        public float Score { get; set; }
        public string ParentId { get; set; }

        /// <summary>
        /// Joins the values with commas for logging. Score and SearchContent are left out.
        /// </summary>
        public override string ToString()
        {
            return EntityId + ", " + EntityName + ", " + EntityType + ", " + ParentId;
        }
    }
}
