namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// One selectable filter on the search page. Its ConditionKey is the prefix a search term must
    /// start with.
    /// </summary>
    public class AdvancedFilterCondition
    {
        /// <summary>
        /// This is the display name on the search page
        /// </summary>
        public string FriendlyName { get; set; }

        /// <summary>
        /// This is the hidden value that should be prefixed in the start of the
        /// search term e.g. Username:Jane_Doe
        /// </summary>
        public string ConditionKey { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Search category this condition belongs to.
        /// </summary>
        public LuceneEntityType Entity { get; set; }
    }
}
