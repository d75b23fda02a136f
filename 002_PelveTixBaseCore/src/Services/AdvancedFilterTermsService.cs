/*
 * Reads the terms of one advanced-filter template from storage and hands them to the shared search
 * code as AdvancedFilterSearchItem values, through IAdvancedFilterTermsService.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Services;


namespace PelveTix.Base.Core.Services
{
    public class AdvancedFilterTermsService : IAdvancedFilterTermsService
    {
        private readonly IStorage _storage;

        public AdvancedFilterTermsService(IStorage storage)
        {
            this._storage = storage;
        }

        public List<AdvancedFilterSearchItem> GetAdvancedFilterTerms(string advancedFilterId)
        {
            // Only Term and Has are projected; an unknown template id yields an empty list, not
            // null.
            var queryResult = this._storage.AdvancedFilterTerms
                .Where(x => x.AdvancedFilterTemplateId == advancedFilterId)
                .Select(x => new AdvancedFilterSearchItem
                {
                    Term = x.Term,
                    Has = x.Has
                })
                .ToList();

            return queryResult;
        }
    }
}
