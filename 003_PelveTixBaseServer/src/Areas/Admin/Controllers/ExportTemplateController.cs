/*
 * Serves the admin pages and JSON endpoints for managing export templates and turning them into
 * Excel files, and every action requires the developer authorization policy. Most actions read the
 * active tenant id from a cookie, and often the user id, then hand off to the web app service and
 * return its result as a view or JSON. Excel export has two paths. GenerateExcel builds and
 * streams the file in one request. ExportAsExcelByTemplate and ExportAsExcel instead store the
 * built bytes in the memory cache under a new GUID, and the client downloads them later through
 * GetExcelByGuid.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using PelveTix.Base.Server.Areas.Admin.Models.ExportTemplate;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Shared.Core.Services.ExportTemplate;
using PelveTix.Shared.Server.Helpers;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text.RegularExpressions;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class ExportTemplateController : Controller
    {
        private readonly IExportTemplateWebAppService _exportTemplateWebAppService;
        private readonly IExportTemplateExcelHandler _exportTemplateExcelHandler;
        /// <summary>
        /// Holds generated workbook bytes between the export POST and the download GET, keyed by
        /// GUID strings.
        /// </summary>
        private readonly IMemoryCache _memoryCashe;
        public ExportTemplateController(IExportTemplateWebAppService exportTemplateWebAppService, IExportTemplateExcelHandler exportTemplateExcelHandler, IMemoryCache memoryCashe)
        {
            _exportTemplateWebAppService = exportTemplateWebAppService;
            _exportTemplateExcelHandler = exportTemplateExcelHandler;
            _memoryCashe = memoryCashe;
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult List()
        {
            return View();
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult Add()
        {
            ExportTemplateAddEditViewModel viewModel = _exportTemplateWebAppService.GetExportTemplateAddViewModel();
            // The return URL is fixed to the list page, so the view's back navigation always leads
            // there.
            viewModel.ReturnUrl = "/Admin/ExportTemplate/List";
            return View(viewModel);
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult Edit(string id)
        {
            ExportTemplateAddEditViewModel viewModel =
                _exportTemplateWebAppService.GetExportTemplateEditViewModel(id, HttpContext.GetActiveTenantIdCookie(), User.UserId());
            viewModel.ReturnUrl = "/Admin/ExportTemplate/List";
            return View(viewModel);
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult GetList()
        {
            IList<ExportTemplateListItem> list =
                _exportTemplateWebAppService.GetExportTemplateListItems(HttpContext.GetActiveTenantIdCookie(), User.UserId());
            // The list is wrapped under a data property rather than returned as a bare array, so
            // the client must read it from there.
            return Json(new { data = list });
        }

        [HttpGet]
        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult GetPropertiesByEntityId(string id)
        {
            var list = _exportTemplateWebAppService.GetPropertiesByEntityId(
                id,
                HttpContext.GetActiveTenantIdCookie());
            return Json(list);
        }

        [HttpGet]
        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult GetExportTemplatesByEntityId(string id)
        {
            var list = _exportTemplateWebAppService.GetExportTemplatesByEntityIdAsSelectList(
                id,
                HttpContext.GetActiveTenantIdCookie(), User.UserId());
            return Json(list);
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        [HttpPost]
        public ActionResult Save([FromBody] ExportTemplateSaveViewModel model)
        {
            var result = _exportTemplateWebAppService.Save(model, User.UserId(), HttpContext.GetActiveTenantIdCookie());
            return Json(result);
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult Delete(string id)
        {
            var tenantId = HttpContext.GetActiveTenantIdCookie();
            var result = _exportTemplateWebAppService.Delete(id, tenantId);
            return Json(result);
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult GenerateExcel(string id, string entityIds = null, Dictionary<string, string> customParameters = null)
        {
            // Splits the comma-separated ids without trimming or dropping blanks: "a, b" gives "a"
            // and " b", "a,,b" gives three items including an empty string, and a null or empty
            // string gives an empty list.
            var entityIdList = !string.IsNullOrEmpty(entityIds) ? entityIds.Split(',').ToList() : new List<string>();
            var exportToExcelData = _exportTemplateWebAppService.GetExportTemplateData(id, entityIdList, customParameters, HttpContext.GetActiveTenantIdCookie());
            var excelWorksheet = GenerateExcelDocument(exportToExcelData);
            return excelWorksheet;
        }

        /// <summary>
        /// Request body shared by both POST export actions. The template path reads TemplateId,
        /// EntityIds and CustomParameters, while ExportAsExcel reads EntityId and CustomParameters.
        /// </summary>
        public class ExportAsExcelModel
        {
            public string TemplateId { get; set; }
            public string EntityIds { get; set; }
            public Dictionary<string, string> CustomParameters { get; set; }
            public string EntityId { get; set; }
            public bool ExportAllEntities { get; set; }
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        [HttpPost]
        public ActionResult ExportAsExcelByTemplate([FromBody] ExportAsExcelModel model)
        {
            var entityIdList = !string.IsNullOrEmpty(model.EntityIds) ? model.EntityIds.Split(',').ToList() : new List<string>();
            var exportToExcelData = _exportTemplateWebAppService.GetExportTemplateData(model.TemplateId, entityIdList, model.CustomParameters, HttpContext.GetActiveTenantIdCookie());
            // The GUID is the only handle the client gets back, and it must pass it to
            // GetExcelByGuid to fetch the file.
            var guid = Guid.NewGuid().ToString();
            var excelWorksheet = _exportTemplateExcelHandler.BuildExcelDocument(exportToExcelData);
            // The entry expires five minutes after it is set. It is not removed on download, so
            // the same GUID can be fetched repeatedly within that window.
            _memoryCashe.Set(guid, excelWorksheet, TimeSpan.FromMinutes(5));
            var fileName = GenerateFileName(exportToExcelData.Name);
            // The file name is returned without an extension; GetExcelByGuid appends ".xlsx" when
            // serving.
            return Json(new { guid = guid, fileName = fileName });
        }


        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        [HttpPost]
        public ActionResult ExportAsExcel([FromBody] ExportAsExcelModel model)
        {
            // Unlike the template path, this one takes a single entity id and asks the service for
            // its full export data, so it needs no template id.
            var exportToExcelData = _exportTemplateWebAppService.GetFullExportDataByEntityId(model.EntityId, model.CustomParameters, HttpContext.GetActiveTenantIdCookie());

            var guid = Guid.NewGuid().ToString();
            var excelWorksheet = _exportTemplateExcelHandler.BuildExcelDocument(exportToExcelData);
            _memoryCashe.Set(guid, excelWorksheet, TimeSpan.FromMinutes(5));
            var fileName = GenerateFileName(exportToExcelData.Name);
            return Json(new { guid = guid, fileName = fileName });
        }

        [Authorize(Policy = "PelveTix_Base_Policy_Developer")]
        public ActionResult GetExcelByGuid(string guid, string fileName)
        {
            byte[] excelWorksheet;
            // The bool result is ignored: a missing or expired key leaves excelWorksheet null, and
            // the null check below decides the response.
            _memoryCashe.TryGetValue(guid, out excelWorksheet);
            if (excelWorksheet != null)
            {
                // The fileName query value is used as given, not passed through GenerateFileName
                // again.
                return File(excelWorksheet, "application/octet-stream", fileName + ".xlsx");
            }
            else
            {
                // An unknown or expired GUID yields an empty success response rather than an error
                // status.
                return new EmptyResult();
            }

        }


        /// <summary>
        /// Single-request path: builds the bytes and returns them at once, without using the cache.
        /// </summary>
        private ActionResult GenerateExcelDocument(Shared.Core.Models.ExportTemplate.ExportTemplateDataModel data)
        {
            var excelWorksheet = _exportTemplateExcelHandler.BuildExcelDocument(data);
            var fileName = GenerateFileName(data.Name);
            return File(excelWorksheet, "application/octet-stream", fileName + ".xlsx");
        }

        /// <summary>
        /// Example: "Öl &amp; Mat" becomes "Öl_&amp;_Mat", then "Ol_&amp;_Mat", then the regex
        /// strips "&amp;" to give "Ol__Mat", and finally the timestamp suffix is appended.
        /// </summary>
        private string GenerateFileName(string name)
        {
            var fileName = !string.IsNullOrEmpty(name) ? name : "ExportTemplate";
            fileName = fileName.Replace(" ", "_");
            fileName = fileName.Replace("Ö", "O");
            fileName = fileName.Replace("ö", "o");
            fileName = fileName.Replace("Ä", "A");
            fileName = fileName.Replace("ä", "a");
            fileName = fileName.Replace("Å", "A");
            fileName = fileName.Replace("å", "a");
            // Letters outside the six mapped ones, such as "ü" or "é", are removed rather than
            // transliterated. A name made only of such characters leaves just "_" plus the
            // timestamp.
            fileName = Regex.Replace(fileName, "[^0-9a-zA-Z_]+", "");            
            // The suffix uses local server time to the second, so two exports of the same name
            // within one second get identical file names.
            fileName = fileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            return fileName;
        }
    }
}
