/*
 * Keeps a queue of pending Lucene index updates for advanced-filter entities in storage.
 * AddIfNotExists adds an item only when the entity id has no unexecuted one, and SetAsExecuted
 * stamps that item's ExecutedUtc, after which the same id can be queued again. Both calls save
 * immediately.
 */
using System;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Core.Services.AdvancedFilter
{
    public class AdvancedFilterLuceneUpdateService
    {
        private readonly IStorage _storage;

        public AdvancedFilterLuceneUpdateService(IStorage storage)
        {
            this._storage = storage;
        }

        public void AddIfNotExists(AddSaveParam model)
        {
            // A pending item is one with ExecutedUtc null; if one exists the call does nothing,
            // even when its crud type differs from the new request.
            AdvancedFilterLuceneUpdateItem present = this._storage.AdvancedFilterLuceneUpdateItems
                .FirstOrDefault(x => x.EntityId == model.EntityId && x.ExecutedUtc == null);

            if (present == null)
            {
                this._storage.Add(new AdvancedFilterLuceneUpdateItem()
                {
                    EntityId = model.EntityId,
                    EntityType = model.EntityType,
                    LuceneCrudType = model.LuceneCrudType,
                    CreatedUtc = DateTime.UtcNow,
                });

                this._storage.SaveChanges();
            }
        }

        public void SetAsExecuted(string entityId)
        {
            // First throws InvalidOperationException when the id has no pending item, so this has
            // to follow an AddIfNotExists for that id.
            AdvancedFilterLuceneUpdateItem existing = this._storage.AdvancedFilterLuceneUpdateItems
                .First(x => x.EntityId == entityId && x.ExecutedUtc == null);

            existing.ExecutedUtc = DateTime.UtcNow;

            this._storage.SaveChanges();
        }

        /// <summary>
        /// Request for AddIfNotExists, naming the entity and the kind of index change.
        /// </summary>
        public class AddSaveParam
        {
            public string EntityId { get; set; }
            public LuceneEntityType EntityType { get; set; }
            public LuceneCrudType LuceneCrudType { get; set; }
            public string ErrorMessage { get; set; }
        }
    }
}
