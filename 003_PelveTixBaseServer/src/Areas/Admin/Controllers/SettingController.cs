/*
 * Serves developer-only admin pages for merged setting definitions and their merged values, where
 * the view actions return page shells and the Get actions return the data as JSON from
 * ISettingWebAppService.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

/// <summary>
/// Every action requires the developer policy, because the policy is set on the class and no action
/// overrides it.
/// </summary>
[Area("Admin")]
[Authorize(Policy = "PelveTix_Base_Policy_Developer")]
public class SettingController : Controller
{
    private ISettingWebAppService _settingWebAppService;

    public SettingController(ISettingWebAppService settingWebAppService)
    {
        _settingWebAppService = settingWebAppService;
    }

    public ActionResult MergedList()
    {
        return View();
    }

    public ActionResult GetSettingListMergedItems()
    {
        // Passes null as the only argument, so the call's result does not depend on the current
        // request.
        var model = _settingWebAppService.GetAllMergedDefinitions(null);

        return Json(model);
    }

    public ActionResult MergedValueList(string settingName)
    {
        var model = BuildDefinitionModel(settingName);

        return View(model);
    }

    public ActionResult GetSettingListMergedValueItems(string settingName)
    {
        // Unlike the definitions list, the current HttpContext goes to the service along with the
        // setting name.
        var model = _settingWebAppService.GetMergedValues(this.HttpContext, settingName);

        return Json(model);
    }


    /// <summary>
    /// The view model carries only the setting name given in the query.
    /// </summary>
    private SettingDefinitionModel BuildDefinitionModel(string settingName)
    {
        var model = new SettingDefinitionModel
        {
            SettingName = settingName,
        };

        return model;
    }
}
