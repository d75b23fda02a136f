using System.Collections.Generic;

namespace PelveTix.Shared.Core.Services.ExportTemplate
{
    /// <summary>
    /// Finds the registered export template entity services.
    /// </summary>
    public interface IExportTemplateEntityServiceResolver
    {
        /// <summary>
        /// Null when no service has the id.
        /// </summary>
        IExportTemplateEntityService ResolveById(string id);
        IEnumerable<IExportTemplateEntityService> GetAllExportTemplateEntities();
    }
}
