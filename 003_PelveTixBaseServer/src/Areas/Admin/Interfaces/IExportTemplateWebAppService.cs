/*
 * Declares the operations on export templates: building add and edit view models, listing
 * templates, saving, deleting, describing an entity's exportable properties and producing export
 * data. Most calls take a tenant id, and several also take the current user id.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using PelveTix.Base.Server.Areas.Admin.Models.ExportTemplate;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.ExportTemplate;

namespace PelveTix.Base.Server.Areas.Admin.Interfaces;

public interface IExportTemplateWebAppService
{
    ServerResponse Delete(string id, string tenantId);
    ExportTemplateAddEditViewModel GetExportTemplateAddViewModel();

    /// <summary>
    /// Produces export data for one template applied to the given entity ids, with customParameters
    /// passed as extra name-value pairs.
    /// </summary>
    ExportTemplateDataModel GetExportTemplateData(string exportTemplateId,
                                                  List<string> entityIds,
                                                  Dictionary<string, string> customParameters,
                                                  string tenantId);

    ExportTemplateAddEditViewModel GetExportTemplateEditViewModel(string exportTemplateId, string tenantId, string currentUserId);

    IList<ExportTemplateListItem> GetExportTemplateListItems(string tenantId, string currentUserId);

    IList<SelectListItem> GetExportTemplatesByEntityIdAsSelectList(string id, string tenantId, string currentUserId);
    ICollection<ExportTemplateEntityProperty> GetPropertiesByEntityId(string id, string tenantId);
    /// <summary>
    /// Save and Delete report their outcome through a ServerResponse rather than the view models
    /// used elsewhere.
    /// </summary>
    ServerResponse Save(ExportTemplateSaveViewModel model, string currentUserId, string tenantId);
    IEnumerable<SelectListItem> GetListItems(string tenantId,string entityServiceId);
    /// <summary>
    /// Unlike GetExportTemplateData, this takes a single entity id and no template id.
    /// </summary>
    ExportTemplateDataModel GetFullExportDataByEntityId(string entityId,
                                                        Dictionary<string, string> customParameters,
                                                        string tenantId);
}
