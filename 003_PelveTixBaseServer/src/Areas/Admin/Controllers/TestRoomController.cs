/*
 * Hosts developer-only admin test pages for shared components: markdown rendering, the file drop
 * zone, file attachments, custom fields and a data table list. Most actions read the active tenant
 * id from a cookie and hand the building, saving or loading work to TestRoomWebAppService. The
 * save actions post and then redirect: on success they redirect to the page's GET action, and
 * otherwise they copy the service's errors onto the posted model and render the same view again.
 * GetDataList builds a fixed 100-row list in memory and attaches custom field values that it
 * fetches with a single service call.
 */
using ClosedXML.Excel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage.Test;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestRoom;
using PelveTix.Base.Server.Areas.Admin.WebAppServices.TestRoom;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

/// <summary>
/// This policy covers every action in the controller, and actions can add further Authorize
/// attributes on top of it.
/// </summary>
[Authorize(Policy = "PelveTix_Base_Policy_Developer")]
[Area("Admin")]
public class TestRoomController : Controller
{
    private readonly TestRoomWebAppService _testRoomWebAppService;

    public TestRoomController(TestRoomWebAppService testRoomWebAppService)
    {
        _testRoomWebAppService = testRoomWebAppService;
    }

    #region Index

    public ActionResult Index()
    {
        return View();
    }

    #endregion

    #region CompatibilityLevel

    public IActionResult CompatibilityLevel()
    {
        var model = _testRoomWebAppService.TestCompatibilityLevel();

        return View(model);
    }

    #endregion

    #region Markdown

    public IActionResult Markdown()
    {
        return View();
    }

    [HttpPost]
    public IActionResult ProcessMarkdown([FromBody] MarkdownDataModel model)
    {
        var html = _testRoomWebAppService.ProcessMarkdown(model);

        return Json(html);
    }

    #endregion

    #region Journal

    /// <summary>
    /// ASP.NET Core combines this attribute with the class-level one, so a caller must meet both
    /// the developer policy and the journal policy.
    /// </summary>
    [Authorize(Policy = "PelveTix_Base_Policy_Journal")]
    public IActionResult Journal()
    {
        return View();
    }

    #endregion

    #region FileActionPanelComponent

    /// <summary>
    /// When no settings are bound, the defaults are used, so the view always receives a non-null
    /// model.
    /// </summary>
    public IActionResult FileActionPanelComponent(FileActionPanelOptionalSettings settings = null)
    {
        if (settings == null)
        {
            settings = new FileActionPanelOptionalSettings();
        }

        return View(settings);
    }

    #endregion

    #region FileDropZone

    public IActionResult FileDropZone()
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();

        var testModel = _testRoomWebAppService.BuildDropzoneModel(this.HttpContext);


        // Renders the FileStorage area's DropZone view by path, because a plain View call would
        // look for a TestRoom view instead.
        return View("~/Areas/Admin/Views/FileStorage/DropZone.cshtml", testModel);
    }

    #endregion

    #region FileAttachmentComponent

    public IActionResult FileAttachmentComponent()
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();

        var testModel = _testRoomWebAppService.BuildFileAttachmentComponentModel(tenantId);

        return View(testModel);
    }

    [HttpPost]
    public ActionResult SaveEditFileAttachment(FileAttachmentComponentTestRoomViewModel model)
    {
        // When model state is invalid, the service is skipped and the form is shown again with the
        // posted values.
        if (ModelState.IsValid)
        {
            var activeTenantId = this.HttpContext.GetActiveTenantIdCookie();
            var result = _testRoomWebAppService.AddOrEditFileAttachment(model, activeTenantId);
            if (result.IsValid)
            {
                return RedirectToAction("FileAttachmentComponent");
            }

            // The service's errors are copied onto the model so the re-rendered form can show
            // them.
            model.Errors = result.Errors;
        }

        return View("FileAttachmentComponent", model);
    }

    public ActionResult DeleteFileAttachmentEntity(string id)
    {
        var activeTenantId = this.HttpContext.GetActiveTenantIdCookie();

        // The delete is scoped to the active tenant from the cookie, and the action redirects back
        // to the component page either way.
        var result = _testRoomWebAppService.DeleteFileAttachment(id, activeTenantId);

        return RedirectToAction("FileAttachmentComponent");
    }

    public ActionResult ShowFileAttachment()
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();
        var model = _testRoomWebAppService.BuildFileAttachmentComponentModel(tenantId);
        // Uses the same model builder as FileAttachmentComponent but renders a separate display
        // view.
        return View("FileAttachmentComponentShow", model);
    }

    #endregion

    #region CustomFields

    public ActionResult CustomFields()
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();
        var model = _testRoomWebAppService.BuildCustomFieldViewModel(tenantId);
        return View(model);
    }

    [HttpPost]
    public ActionResult SaveEditCustomFields(CustomFieldViewModel model)
    {
        if (ModelState.IsValid)
        {
            var activeTenantId = this.HttpContext.GetActiveTenantIdCookie();
            var result = _testRoomWebAppService.SaveCustomFields(activeTenantId, model);
            if (result.IsValid)
            {
                return RedirectToAction("CustomFields");
            }

            model.Errors = result.Errors;
        }

        return View("CustomFields", model);
    }

    public ActionResult CustomFieldsShow()
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();
        var model = _testRoomWebAppService.BuildCustomFieldViewModel(tenantId);

        return View(model);
    }

    public ActionResult CustomFieldsDynamicShow()
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();

        return View();
    }

    public ActionResult CustomFieldsDynamicCustomFieldsShow()
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();
        var model = _testRoomWebAppService.BuildCustomFieldDynamicListViewModel(tenantId);

        return View(model);
    }

    public async Task<ActionResult> CustomFieldValuesShow(string entityId)
    {
        var tenantId = this.HttpContext.GetActiveTenantIdCookie();
        var listItems = new List<CustomFieldValueEntityModel>();
        // For a null or empty entityId the service is not called, and the view gets an empty list.
        if (!string.IsNullOrEmpty(entityId))
        {
            listItems = (await _testRoomWebAppService.GetCustomFieldValuesByEntityIdAsync(entityId, tenantId)).ToList();
        }

        return View(listItems);
    }

    #endregion

    #region DataTableList

    public IActionResult DataTableList()
    {
        return View();
    }

    public async Task<IActionResult> GetDataList()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        // The loop runs while count is above 1, so it adds 99 rows, CustomEntity_100 down to
        // CustomEntity_2, with Order equal to count.
        var count = 100;
        var listItems = new List<CustomFieldDataTableGetModel>();
        while (count > 1)
        {
            listItems.Add(new CustomFieldDataTableGetModel
            {
                Name = $"CustomEntity_{count}",
                Order = count
            });

            count--;
        }

        // This adds a 100th row with Order 1, whose name is used as the entity id when matching
        // custom field values below.
        listItems.Add(new CustomFieldDataTableGetModel
        {
            Name = "TEST_Base_EntityId_TestCustomField",
            Order = 1
        });


        // A single call fetches the values for the test entity definition, and rows are then
        // matched in memory rather than queried one by one.
        var customFieldValues = await _testRoomWebAppService.GetCustomFieldsWithStringValuesAsync(
            SharedAppConfigDefinition.CustomFieldEntityTestCustomFieldDefinition.CustomFieldEntityDefinitionId,
            tenantId);

        // Each iteration writes only to its own item, so the parallel loop shares no writes; every
        // row gets the values whose EntityId equals its Name, and the list may be empty.
        Parallel.ForEach(listItems, item =>
        {
            item.CustomFieldWithValues = customFieldValues.Where(x => x.EntityId == item.Name).ToList();
        });

        // The rows are wrapped in ServerResponse with the list as Data before being returned as
        // JSON.
        var serverResponse = new ServerResponse<IEnumerable<CustomFieldDataTableGetModel>>
        {
            Data = listItems
        };

        return Json(serverResponse);
    }

    /// <summary>
    /// This row type is used only by GetDataList, and the CustomFieldWithValues list it fills comes
    /// from the inherited base model.
    /// </summary>
    private class CustomFieldDataTableGetModel : CustomFieldInDataTableBaseModel
    {
        public string Name { get; set; }
        public int Order { get; set; }
    }

    #endregion
}
