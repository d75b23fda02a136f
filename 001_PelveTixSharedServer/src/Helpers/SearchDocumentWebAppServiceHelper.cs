/*
 * Writes a document to two indexes in the background: the search index from a SearchItem and the
 * advanced filter index from an AdvancedFilterItem. Both methods return at once. The search write
 * runs on one task, and a second task for the advanced filter write starts only after the search
 * write returns. Each service is created inside its own task through the injected creator.
 */
using System;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Server.Helpers
{
    public class SearchDocumentWebAppServiceHelper
    {
        private readonly IInstanceContractBaseCreator _instanceContractCreator;
        private readonly IServiceProvider _serviceProvider;

        public SearchDocumentWebAppServiceHelper(IServiceProvider serviceProvider, IInstanceContractBaseCreator instanceContractCreator)
        {
            _instanceContractCreator = instanceContractCreator;
            _serviceProvider = serviceProvider;
        }

        public void AddDocument(SearchItem searchItem, LuceneEntityType luceneEntityType, AdvancedFilterItem advancedFilterItem)
        {
            // The task is neither awaited nor returned, so callers cannot wait for the indexing or
            // see its outcome.
            Task.Factory.StartNew(() =>
            {
                var searchService = _instanceContractCreator.CreateSearchConfiguration(true);
                searchService.AddDocument(searchItem, luceneEntityType);
                // Nesting means the filter write starts only if the search AddDocument returns
                // without throwing.
                Task.Factory.StartNew(() =>
                {
                    var advancedFilterService = _instanceContractCreator.CreateAdvancedFilterConfiguration(true);
                    advancedFilterService.AddDocument(advancedFilterItem, luceneEntityType);
                });
            });
        }

        public void UpdateDocument(SearchItem searchItem, LuceneEntityType luceneEntityType, AdvancedFilterItem advancedFilterItem)
        {
            Task.Factory.StartNew(() =>
            {
                var searchService = _instanceContractCreator.CreateSearchConfiguration(true);
                searchService.UpdateDocument(searchItem, luceneEntityType);
                Task.Factory.StartNew(() =>
                {
                    var advancedFilterService = _instanceContractCreator.CreateAdvancedFilterConfiguration(true);
                    advancedFilterService.UpdateDocument(advancedFilterItem, luceneEntityType);
                });
            });
        }
    }
}
