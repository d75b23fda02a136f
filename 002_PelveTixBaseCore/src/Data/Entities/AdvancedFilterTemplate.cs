/*
 * Entity pair for saved advanced filters: an AdvancedFilterTemplate, tied to a tenant through
 * BaseEntity and holding a name, LuceneEntityType and user ID, owns many AdvancedFilterTerm rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Core.Data.Entities
{
    public class AdvancedFilterTemplate : BaseEntity
    {
        [Key]
        public string AdvancedFilterTemplateId { get; set; }

        public string Name { get; set; }

        public LuceneEntityType Entity { get; set; }

        public string UserId { get; set; }

        public virtual ICollection<AdvancedFilterTerm> AdvancedFilterTerms { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so every template is created with a tenant ID
        /// passed on to BaseEntity.
        /// </summary>
        public AdvancedFilterTemplate(string tenantId) : base(tenantId)
        {

        }
    }

    public class AdvancedFilterTerm
    {
        [Key]
        public int Id { get; set; }

        public string Term { get; set; }

        public bool Has { get; set; }

        public LuceneEntityType Entity { get; set; }

        /// <summary>
        /// The ForeignKey attribute names the navigation property below, so EF Core pairs
        /// AdvancedFilterTemplateId with AdvancedFilterTemplate as one foreign key to the
        /// template's string key.
        /// </summary>
        [ForeignKey("AdvancedFilterTemplate")]
        public string AdvancedFilterTemplateId { get; set; }
        public virtual AdvancedFilterTemplate AdvancedFilterTemplate { get; set; }
    }
}
