using System.Collections.Generic;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Shared.Core.Services
{
    public interface IAdvancedFilterTermsService
    {
        /// <summary>
        /// Loads the saved search terms for one advanced filter id.
        /// </summary>
        List<AdvancedFilterSearchItem> GetAdvancedFilterTerms(string advancedFilterId);
    }
}
