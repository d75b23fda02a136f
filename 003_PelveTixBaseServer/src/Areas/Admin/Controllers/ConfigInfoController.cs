/*
 * Read-only admin views of the application configuration: components, roles, policies and the list
 * of application configs. Each list action falls back to the current application's id when none is
 * given. It then hands the id, any filters and the HttpContext to the config info service, which
 * builds the model. Any signed-in user can reach these pages; only SystemAdmin adds a policy on
 * top of the class-level Authorize.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Area("Admin")]
[Authorize]
public class ConfigInfoController : Controller
{
    private IAppConfigDefinitionMaster _appConfigDefinitionMaster;
    private IAuthorizationService _authorizationService;
    private IConfigInfoWebAppService _configInfoWebAppService;

    public ConfigInfoController(IAppConfigDefinitionMaster appConfigDefinitionMaster, IAuthorizationService authorizationService, IConfigInfoWebAppService configInfoWebAppService)
    {
        _appConfigDefinitionMaster = appConfigDefinitionMaster;
        _authorizationService = authorizationService;
        _configInfoWebAppService = configInfoWebAppService;
    }


    public IActionResult Index()
    {
        return View();
    }

    public IActionResult ComponentList(string? applicationId = null)
    {
        // An empty string counts as missing, just like null, so ?applicationId= also falls back to
        // the current application.
        if (string.IsNullOrEmpty(applicationId))
        {
            var application = _appConfigDefinitionMaster.GetApplication();
            applicationId = application.ApplicationId;
        }
        var listModel = _configInfoWebAppService.GetComponents(applicationId, HttpContext);

        return View(listModel);
    }

    public IActionResult RoleList(string? applicationId = null, string? componentId = null, string? roleName = null)
    {
        if (string.IsNullOrEmpty(applicationId))
        {
            var application = _appConfigDefinitionMaster.GetApplication();
            applicationId = application.ApplicationId;
        }
        // componentId and roleName stay null when absent and are passed through unchanged to the
        // service.
        var listModel = _configInfoWebAppService.GetRoles(applicationId, HttpContext,componentId, roleName);

        return View(listModel);
    }

    public IActionResult PolicyList(string? applicationId = null, string? roleName = null)
    {
        if (string.IsNullOrEmpty(applicationId))
        {
            var application = _appConfigDefinitionMaster.GetApplication();
            applicationId = application.ApplicationId;
        }
        var listModel = _configInfoWebAppService.GetPolicies(applicationId, HttpContext,roleName);

        return View(listModel);
    }

    public IActionResult ApplicationList()
    {
        var model = _configInfoWebAppService.GetApplicationConfigsFromCacheAndStorage();
        // The dev-info flag is set on the returned model after loading and is evaluated for the
        // current request.
        model.ShowDevInfo = _configInfoWebAppService.ShowDevInfo(HttpContext);

        return View(model);
    }


    [Authorize(Policy = "PelveTix_Base_Policy_SystemAdmin")]
    public IActionResult SystemAdmin()
    {
        return View();
    }
}
