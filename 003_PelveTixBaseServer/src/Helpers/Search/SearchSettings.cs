/*
 * Holds the folder path of the search index.
 */
namespace PelveTix.Base.Server.Helpers.Search
{
    public class SearchSettings
    {
        public string SearchIndexFolder { get; set; }
    }
}
