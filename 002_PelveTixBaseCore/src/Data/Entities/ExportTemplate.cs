using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.Export;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    /// <summary>
    /// Saved export column layout for one entity type and user.
    /// </summary>
    public class ExportTemplate : BaseEntity
    {
        public ExportTemplate(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string ExportTemplateId { get; set; }
        public string Name { get; set; }
        public ExportEntityType Entity { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Id of the export entity service the template lists columns of; the admin templates
        /// use it in place of Entity.
        /// </summary>
        public string EntityId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The chosen columns as JSON, by property id and as the names shown to the user.
        /// </summary>
        public string PropertiesRawJson { get; set; }
        public string PropertiesReadableJson { get; set; }
        public virtual ICollection<ExportTemplateProperty> ExportTemplateProperties { get; set; }
    }

    /// <summary>
    /// One exported property; the column order follows SortOrder.
    /// </summary>
    public class ExportTemplateProperty
    {
        [Key]
        public int Id { get; set; }
        public int SortOrder { get; set; }
        public string PropertyId { get; set; }

        [ForeignKey(nameof(ExportTemplate))]
        public string ExportTemplateId { get; set; }
        public virtual ExportTemplate ExportTemplate { get; set; }
    }
}
