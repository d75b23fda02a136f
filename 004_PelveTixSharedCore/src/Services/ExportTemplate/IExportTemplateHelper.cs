using System.Collections.Generic;

namespace PelveTix.Shared.Core.Services.ExportTemplate
{
    /// <summary>
    /// Read-only queries over the stored export templates.
    /// </summary>
    public interface IExportTemplateHelper
    {
        List<ExportTemplateModel> GetExportTemplateByServiceTemplateId(string exportTemplateServiceId, string tenantId, string userId = null);
        ExportTemplateModel GetExportTemplateById(string exportTemplateId);
    }
}
