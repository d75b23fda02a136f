namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// One term of an advanced search. Has marks whether the term must be present.
    /// </summary>
    public class AdvancedFilterSearchItem
    {
        public string Term { get; set; }
        public bool Has { get; set; }
        public LuceneEntityType Entity { get; set; }
    }
}
