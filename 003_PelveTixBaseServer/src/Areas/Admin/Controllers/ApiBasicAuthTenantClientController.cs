/*
 * Admin pages for managing API basic-auth clients of the active tenant. The tenant id is read from
 * a cookie on each request rather than sent by the page. List renders an empty view, while
 * ListItems, Delete and ShowPassword answer with JSON, so the list page gets its data and actions
 * through those calls. Add creates a client through the web app service and redisplays the form
 * with any errors the service returns.
 */
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Area("Admin")]
[Authorize(Policy = "PelveTix_Base_Policy_ApiBasicAuthTenantClient")]
public class ApiBasicAuthTenantClientController : Controller
{
    private readonly ApiBasicAuthTenantClientWebAppService _apiBasicAuthTenantClientWebAppService;
    public ApiBasicAuthTenantClientController(ApiBasicAuthTenantClientWebAppService apiBasicAuthTenantClientWebAppService)
    {
        _apiBasicAuthTenantClientWebAppService = apiBasicAuthTenantClientWebAppService;
    }


    public ActionResult List()
    {
        return View();
    }

    public ActionResult Add()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();

        var model = new AddApiBasicAuthTenantClientViewModel { TenantId = tenantId };
        return View(model);
    }

    [HttpPost]
    public ActionResult Add(AddApiBasicAuthTenantClientViewModel model)
    {
        // Invalid binding skips the service entirely and redisplays the form with the model state
        // errors.
        if (ModelState.IsValid)
        {
            var tenantId = HttpContext.GetActiveTenantIdCookie();

            var result = _apiBasicAuthTenantClientWebAppService.Add(model, tenantId);
            // The service reports failure as a non-empty error list; an empty list means success
            // and redirects to List.
            if (result.Any())
            {
                model.ErrorList = result;
                return View(model);
            }

            return RedirectToAction("List");
        }
        return View(model);
    }

    public ActionResult ListItems()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var list = _apiBasicAuthTenantClientWebAppService.GetList(tenantId);

        return Json(list);
    }

    [HttpPost]
    public ActionResult Delete(int id)
    {
        var isOk = _apiBasicAuthTenantClientWebAppService.Delete(id);

        // The JSON wraps the service's boolean outcome as { Result: true } or { Result: false }.
        var result = new { Result = isOk };

        return Json(result);
    }



    [HttpPost]
    public ActionResult ShowPassword(int id)
    {
        var password = _apiBasicAuthTenantClientWebAppService.DecryptPassword(id);
        // The decrypted password goes back to the caller in plain text under Result.
        var result = new { Result = password };

        return Json(result);
    }
}
