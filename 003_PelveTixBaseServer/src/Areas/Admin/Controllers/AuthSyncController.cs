/*
 * Developer-only admin pages for inspecting and resetting the authentication sync data. Each
 * state-changing action first runs its service call and then rebuilds the Manage view model for
 * the active tenant, so the page shows the tables as they stand after the change. The two delete
 * actions require POST with an antiforgery token, while SyncJobRun runs on a plain request.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Core.Models;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Area("Admin")]
[Authorize(Policy = "PelveTix_Base_Policy_Developer")]
public class AuthSyncController : Controller
{
    private readonly AuthSyncWebAppService _authSyncWebAppService;
    public AuthSyncController(AuthSyncWebAppService authSyncWebAppService)
    {
        _authSyncWebAppService = authSyncWebAppService;
    }



    public IActionResult Index()
    {
        var model = _authSyncWebAppService.GetAuthSyncViewModel();
        return View(model);
    }


    public IActionResult Manage()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var model = _authSyncWebAppService.GetSyncTablesViewModel(tenantId);
        return View(model);
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult SyncDeleteAll()
    {
        // The tenant id only scopes the rebuilt view model; the delete call itself takes no
        // tenant.
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        _authSyncWebAppService.DeleteSyncTables();
        var model = _authSyncWebAppService.GetSyncTablesViewModel(tenantId);
        return View("Manage", model);
    }
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult DeletePersons()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        _authSyncWebAppService.DeletePersonTable();
        var model = _authSyncWebAppService.GetSyncTablesViewModel(tenantId);
        return View("Manage", model);
    }

    public IActionResult Users()
    {
        // Asks the service to include email addresses in the active-user model.
        var model = _authSyncWebAppService.GetAuthSyncActiveUsersViewModel(showEmail:true);
        return View(model);
    }

    public IActionResult SyncJobRun()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        _authSyncWebAppService.RunSyncJob();
        var model = _authSyncWebAppService.GetSyncTablesViewModel(tenantId);
        return View("Manage", model);
    }
}
