/*
 * Renders the export control for a data table. It fetches the entity's export templates as a
 * select list, passing the entity id, the active tenant id cookie and the current user's id from
 * the request. It then puts that list, the table's target, id column and extra parameters into the
 * model for the shared export view.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents
{
    public class ExportTemplateDataTableExportViewComponent : ViewComponent
    {

        private readonly IExportTemplateWebAppService _exportTemplateWebAppService;

        public ExportTemplateDataTableExportViewComponent(IExportTemplateWebAppService exportTemplateWebAppService)
        {
            _exportTemplateWebAppService = exportTemplateWebAppService;
        }

        public IViewComponentResult Invoke(string entityId, string target, string idColumnName, Dictionary<string, string> customParameters)
        {
            var templates = _exportTemplateWebAppService.GetExportTemplatesByEntityIdAsSelectList(entityId, HttpContext.GetActiveTenantIdCookie(), HttpContext.User.UserId());

            var model = new ExportTemplateDataTableExportModel()
            {
                EntityId = entityId,
                Target = target,
                Templates = templates,
                IdColumnName = idColumnName,
                CustomParameters = customParameters,
                CanExport = true
            };

            return View("~/Areas/Admin/Views/Shared/Components/ExportTemplateDataTableExport/Default.cshtml", model);
        }

    }
}
