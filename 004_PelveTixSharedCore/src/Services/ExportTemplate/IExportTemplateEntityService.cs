using System.Collections.Generic;
using PelveTix.Shared.Core.Models.ExportTemplate;

namespace PelveTix.Shared.Core.Services.ExportTemplate
{
    /// <summary>
    /// A kind of entity that export templates can export: its properties (static ones and custom
    /// fields) and their data.
    /// </summary>
    public interface IExportTemplateEntityService
    {
        string Id { get; set; }
        string Name { get; set; }
        string CustomFieldEntityId { get; set; }
        List<ExportTemplateEntityProperty> GetStaticProperties();
        List<ExportTemplateEntityProperty> GetAllProperties(string tenantId);
        /// <summary>
        /// The data of the given entities, one item per property.
        /// </summary>
        List<ExportTemplateDataItem> GetData(List<string> entityIds, List<string> customFieldIds, Dictionary<string, string> customParameters, string tenantId);
        /// <summary>
        /// The data of all entities of the tenant, one item per property.
        /// </summary>
        List<ExportTemplateDataItem> GetAllEntitiesData(List<string> customFieldIds, Dictionary<string, string> customParameters, string tenantId);
    }
}
