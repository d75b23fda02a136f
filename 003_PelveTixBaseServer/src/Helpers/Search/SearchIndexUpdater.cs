using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Server.Helpers.Search
{
    /// <summary>
    /// The full-text search twin of AdvancedFilterIndexUpdater: replays the search index update
    /// queue through the update service of each entity type.
    /// </summary>
    public class SearchIndexUpdater
    {
        public static object _lock = new object();

        private readonly ILogger _logger;
        private readonly IServiceProvider _serviceProvider;
        private readonly IEnumerable<ISearchUpdateIndexService> _updateIndexServices;

        public SearchIndexUpdater(ILogger<SearchIndexUpdater> logger, IServiceProvider serviceProvider, IEnumerable<ISearchUpdateIndexService> updateIndexServices)
        {
            _logger = logger;
            _serviceProvider = serviceProvider;
            _updateIndexServices = updateIndexServices;
        }

        /// <summary>
        /// Replays unexecuted queue items per service type, oldest first with Id as tie-breaker so
        /// the order of changes to an entity is kept. An item stays queued until the index holds
        /// its change (SearchConfiguration.HandleDocument marks it executed).
        /// </summary>
        public void UpdateIndex()
        {
            var storage = _serviceProvider.GetService<IStorage>();

            lock (_lock)
            {
                // One exception stops the remaining items and services for this run; they stay
                // unexecuted and are retried next time.
                try
                {
                    foreach (var service in _updateIndexServices)
                    {
                        var type = (int) service.Type;

                        var itemsToUpdate = storage.SearchLuceneUpdateItems.Where(x => x.ExecutedUtc == null && (int) x.EntityType == type).OrderBy(x => x.CreatedUtc).ThenBy(x => x.Id).ToList();
                        foreach (var itemToUpdate in itemsToUpdate)
                        {
                            service.Update(itemToUpdate.EntityId, itemToUpdate.LuceneCrudType, itemToUpdate.EntityType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                }
            }
        }
    }
}
