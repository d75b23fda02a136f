namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// The numeric values are fixed, so existing index data or stored values depend on them and
    /// must not be renumbered.
    /// </summary>
    public enum LuceneEntityType
    {
        None = 0,
        Unknown = None,
        VP_Template_Mvc = 101,
        VP_Template_SimpleMvc = 102
    }

    public enum SearchEnumType
    {
        None = -1,
        Templates = 100,
        /// <summary>
        /// Equals 101, one above Templates.
        /// </summary>
        VP_Template_GraphQL = Templates + 1,
        VP_Template_Basic = 50000
    }
}
