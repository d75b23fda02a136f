/*
 * Admin endpoints for the active tenant's custom field definitions, with the tenant id read from a
 * cookie on each data call. List and New return views without a model. The Get, Save, Delete and
 * lookup actions answer with JSON: either the service's result as is, or wrapped in a
 * ServerResponse whose Data holds the list. This part declares the constructor and the two service
 * fields that the properties part of the partial class also uses.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Helpers;
using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Area("Admin")]
public partial class CustomFieldController : Controller
{
    /// <summary>
    /// Shared with the properties part, which saves through it after the dynamic properties service
    /// builds the model.
    /// </summary>
    private readonly CustomFieldWebAppService _customFieldWebAppService;
    private readonly CustomFieldDynamicPropertiesWebAppService _customFieldDynamicPropertiesWebAppService;

    public CustomFieldController(CustomFieldWebAppService customFieldWebAppService, CustomFieldDynamicPropertiesWebAppService customFieldDynamicPropertiesWebAppService)
    {
        _customFieldWebAppService = customFieldWebAppService;
        _customFieldDynamicPropertiesWebAppService = customFieldDynamicPropertiesWebAppService;
    }

    public ActionResult New()
    {
        return View();
    }

    public ActionResult List()
    {
        return View();
    }

    public ActionResult GetListItems()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        // Every argument but the tenant id is fixed, so the result varies only with the active
        // tenant.
        var data = _customFieldWebAppService.GetAll(0, 0, SortType.none, null, tenantId);

        return Json(data);
    }

    public ActionResult GetEditModel(string id)
    {
        var data = _customFieldWebAppService.GetEditCustomFieldViewModel(id);

        return Json(data);
    }

    public ActionResult GetAddModel()
    {
        var data = _customFieldWebAppService.GetAddCustomFieldViewModel();

        return Json(data);
    }

    [HttpPost]
    public ActionResult SaveCustomField([FromBody]AddCustomFieldModel model)
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var data = _customFieldWebAppService.Save(model, tenantId);

        return Json(data);
    }

    public ActionResult CustomFieldsKeyValues(string customFieldEntityId)
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var keyValues = _customFieldWebAppService.GetCustomFieldsKeyValues(customFieldEntityId, tenantId);
        // Wrapping in ServerResponse gives the client a Data property rather than a bare array.
        var result = new ServerResponse<List<CustomFieldKeyValueViewModel>>() { Data = keyValues };

        return Json(result);
    }

    public ActionResult CustomFieldUrlFiles(string entityId, string customFieldEntityId, string additionalInfo = null)
    {
        // The server address is taken from the current request and is passed to the service along
        // with the parsed extra info.
        var serverAddress = PelveTix.Shared.Server.Helpers.ServerAddressHelper.GetServerAddress(Request);

        CustomFieldAdditionalInfo addInfo = null;
        // The extra info is parsed only when a server address was found; otherwise addInfo stays
        // null.
        if (!string.IsNullOrEmpty(serverAddress))
        {
            // A JSON parse failure is swallowed and leaves addInfo null, so bad extra info never
            // stops the file lookup.
            try { addInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomFieldAdditionalInfo>(additionalInfo); } catch { addInfo = null; }
        }



        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var urlFiles = _customFieldWebAppService.CustomFieldUrlFiles(entityId, customFieldEntityId, tenantId, serverAddress, addInfo);
        var result = new ServerResponse<List<CustomFieldUrlFile>>() { Data = urlFiles };

        return Json(result);
    }

    [HttpPost]
    public ActionResult Delete(string id)
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var data = _customFieldWebAppService.Delete(id,tenantId);

        return Json(data);
    }

}
