/*
 * One filter term as returned with a template; Has mirrors the stored AdvancedFilterTerm flag.
 */
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Core.Models.AdvancedFilter
{
    public class GetAdvancedFilterTermModel
    {
        public string Term { get; set; }
        public bool Has { get; set; }
        public LuceneEntityType Entity { get; set; }
    }
}
