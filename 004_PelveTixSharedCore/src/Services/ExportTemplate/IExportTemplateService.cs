using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.ExportTemplate;

namespace PelveTix.Shared.Core.Services.ExportTemplate
{
    /// <summary>
    /// Saves (adds or updates) and deletes export templates of a tenant.
    /// </summary>
    public interface IExportTemplateService
    {
        ServerResponse Save(ExportTemplateSaveModel model, string tenantId);
        ServerResponse Delete(string id, string tenantId);
    }
}
