/*
 * Replays queued index operations and compares the index with the database. UpdateIndex goes
 * through each registered update-index service and passes that service every pending queue row of
 * its entity type. CheckAndReport compares, for each allowed tenant and each service, the active
 * database ids with the ids the filter search returns, in both directions. Storage is taken from
 * the service provider on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lucene.Net.Store;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Server.Helpers.AdvancedFilters
{
    public class AdvancedFilterIndexUpdater
    {
        /// <summary>
        /// Only keeps UpdateIndex runs from overlapping. It is a different object from the lock in
        /// AdvancedFilterConfiguration.
        /// </summary>
        public static object _lock = new object();

        private readonly ILogger _logger;
        private readonly IServiceProvider _serviceProvider;
        private readonly AdvancedFilterSettings _advancedFilterSettings;
        private readonly IAdvancedFilterService _advancedFilterService;
        private readonly IEnumerable<IAdvancedFilterUpdateIndexService> _updateIndexServices;

        public AdvancedFilterIndexUpdater(ILogger<AdvancedFilterIndexUpdater> logger, IServiceProvider serviceProvider, AdvancedFilterSettings advancedFilterSettings,
            IAdvancedFilterService advancedFilterService, IEnumerable<IAdvancedFilterUpdateIndexService> updateIndexServices)
        {
            _logger = logger;
            _serviceProvider = serviceProvider;
            _advancedFilterSettings = advancedFilterSettings;
            _advancedFilterService = advancedFilterService;
            _updateIndexServices = updateIndexServices;
        }
        
        public void UpdateIndex()
        {
            var storage = _serviceProvider.GetService<IStorage>();
            
            lock (_lock)
            {
                var indexDir = new DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder);

                if (!indexDir.Exists)
                {
                    indexDir.Create();
                }

                FSDirectory index = FSDirectory.Open(indexDir);
                
                try
                {
                    foreach (var service in _updateIndexServices)
                    {
                        var type = (int) service.Type;
                        
                        // Pending rows are those with ExecutedUtc null. They replay oldest first,
                        // with Id breaking ties, so an earlier add of an entity is applied before
                        // a later delete of it. ToList loads the rows before any Update call runs.
                        var itemsToUpdate = storage.AdvancedFilterLuceneUpdateItems.Where(x => x.ExecutedUtc == null && (int) x.EntityType == type).OrderBy(x => x.CreatedUtc).ThenBy(x => x.Id).Select(x => x).ToList();
                        foreach (var itemToUpdate in itemsToUpdate)
                        {
                            service.Update(itemToUpdate.EntityId, itemToUpdate.LuceneCrudType, itemToUpdate.EntityType);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                }
            }
        }
        
        public void CheckAndReport()
        {
            var storage = _serviceProvider.GetService<IStorage>();
            var tenantIds = storage.AllowedTenants.Select(x => x.TenantId).ToList();

            foreach (var tenantId in tenantIds)
            {
                foreach (var updateIndexService in _updateIndexServices)
                {
                    var entityType = updateIndexService.Type;

                    var databaseIds = updateIndexService.GetAllActiveIdsInDatabase(tenantId);
                    // The search is called with an empty criteria list, and only the entity ids of
                    // its results are kept.
                    var luceneIds = _advancedFilterService.Search(entityType, new List<AdvancedFilterSearchItem>(), tenantId).Select(x => x.EntityId).ToList();
                    
                    // Example: the database has {1,2,3} and the index has {2,3,4}. This call
                    // reports 1 as missing from the index with Add, and the next reports 4 as
                    // missing from the database with Delete.
                    _advancedFilterService.CheckAndReport(databaseIds, "Database", luceneIds, "AdvancedFilterLucene", tenantId, entityType, LuceneCrudType.Add);
                    _advancedFilterService.CheckAndReport(luceneIds, "AdvancedFilterLucene", databaseIds, "Database", tenantId, entityType, LuceneCrudType.Delete);
                }
            }
        }
    }
}
