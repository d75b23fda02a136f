/*
 * View model wrapping a list of advanced filter search results.
 */
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    public class AdvancedFilterLuceneViewModel
    {
        public System.Collections.Generic.IList<AdvancedFilterSearchResult> SearchResults { get; set; }
    }
}
