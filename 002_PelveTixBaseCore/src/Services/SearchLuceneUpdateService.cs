/*
 * Queues pending Lucene index updates for searchable entities in storage, keeping one unexecuted
 * item per entity id. AddIfNotExists adds and saves an item only when none is pending for the id
 * and records any error message given. SetAsExecuted stamps ExecutedUtc on the pending item, after
 * which the id can be queued again.
 */
using System;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Core.Services
{
    public class SearchLuceneUpdateService
    {
        private readonly IStorage _storage;

        public SearchLuceneUpdateService(IStorage storage)
        {
            this._storage = storage;
        }

        public void AddIfNotExists(AddSaveParam model)
        {
            // If an item is already pending, the new request is dropped, including its
            // ErrorMessage and its crud type.
            SearchLuceneUpdateItem present = this._storage.SearchLuceneUpdateItems
                .FirstOrDefault(x => x.EntityId == model.EntityId && x.ExecutedUtc == null);

            if(present == null)
            {
                this._storage.Add(new SearchLuceneUpdateItem()
                {
                    EntityId = model.EntityId,
                    EntityType = model.EntityType,
                    LuceneCrudType = model.LuceneCrudType,
                    ErrorMessage = model.ErrorMessage,
                    CreatedUtc = DateTime.UtcNow
                });

                this._storage.SaveChanges();
            }
        }

        public void SetAsExecuted(string entityId)
        {
            // First throws InvalidOperationException when the id has no pending item.
            SearchLuceneUpdateItem existing = this._storage.SearchLuceneUpdateItems
                .First(x => x.EntityId == entityId && x.ExecutedUtc == null);

            existing.ExecutedUtc = DateTime.UtcNow;

            this._storage.SaveChanges();
        }

        /// <summary>
        /// Request for AddIfNotExists; all four properties are copied onto the stored item.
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
