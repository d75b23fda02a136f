/*
 * Entity for one Lucene index change on an advanced filter item. It records the entity ID and
 * LuceneEntityType, the LuceneCrudType and the creation time, plus an optional execution time and
 * error message.
 */
using PelveTix.Shared.Core.Helpers.Search;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class AdvancedFilterLuceneUpdateItem
    {
        [Key]
        public int Id { get; set; }
        public string EntityId { get; set; }
        public LuceneEntityType EntityType { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime? ExecutedUtc { get; set; }
        public string ErrorMessage { get; set; }
        public LuceneCrudType LuceneCrudType { get; set; }
    }
}
