/*
 * Serves admin pages, behind the system configuration policy, for keeping the list of allowed
 * tenants and the custom fields synced from auth. It also has read-only views of the merged app
 * settings and the bundle info. Page actions render views, while the list and delete actions
 * return JSON. Form posts call SystemConfigurationWebAppService, which returns a collection of
 * errors. An empty collection means success and redirects back to the list; a non-empty one
 * redisplays the form with the errors attached.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    [Area("Admin")]
    [Authorize(Policy = "PelveTix_Base_Policy_SystemConfiguration")]
    public class SystemConfigurationController : Controller
    {       
        private readonly SystemConfigurationWebAppService _systemConfigurationWebAppService;
        private readonly IContextSettingUpdateService _contextSettingUpdateService;

        public SystemConfigurationController(SystemConfigurationWebAppService systemConfigurationWebAppService, IContextSettingUpdateService contextSettingUpdateService)
        {
            _systemConfigurationWebAppService = systemConfigurationWebAppService;
            _contextSettingUpdateService = contextSettingUpdateService;
        }

        public ActionResult Index()
        {
            return View();
        }

      
        public ActionResult AllowedTenants()
        {
            return View();
        }

        public ActionResult AddAllowedTenant()
        {
            return View(new AddOrEditAllowedTenantViewModel());
        }

        [HttpPost]
        public ActionResult SaveAddAllowedTenant(AddOrEditAllowedTenantViewModel model)
        {
            // Invalid input never reaches the service; the form comes back showing only the
            // model-state errors.
            if(ModelState.IsValid)
            {
                var errors = _systemConfigurationWebAppService.AddAllowedTenant(model);
                if(errors.Any())
                {
                    model.Errors = errors;
                    return View("AddAllowedTenant", model);
                }
                return RedirectToAction("AllowedTenants");
            }
            return View("AddAllowedTenant", model);
        }

        public ActionResult GetAllowedTenants()
        {
            var model = _systemConfigurationWebAppService.GetAllowedTenantsList(0, 0, Shared.Core.Types.SortType.xShortTitle);
            return Json(model);
        }

        [HttpPost]
        public ActionResult DeleteAllowedTenant(string id)
        {
            var result = _systemConfigurationWebAppService.DeleteAllowedTenant(id);
            // The service result is wrapped as { result: ... }, so callers read it from the result
            // property.
            return Json(new { result = result});
        }

        public ActionResult EditAllowedTenant(string id)
        {
            var model = _systemConfigurationWebAppService.GetAllowedTenantViewModel(id);
            // When the service returns no model for the id, the user goes to the admin 404 page
            // instead of an empty edit form.
            if (model == null)
            {
                return LocalRedirect("/Admin/Home/Error404");
            }
            return View("EditAllowedTenant", model);
        }

        [HttpPost]
        public ActionResult SaveEditAllowedTenant(AddOrEditAllowedTenantViewModel model)
        {
            if (ModelState.IsValid)
            {
                var errors = _systemConfigurationWebAppService.EditAllowedTenant(model);
                if (errors.Any())
                {
                    model.Errors = errors;
                    return View("EditAllowedTenant", model);
                }
                return RedirectToAction("AllowedTenants");
            }
            return View("EditAllowedTenant", model);
        }

        public ActionResult AuthSyncCustomFields()
        {
            return View();
        }

        public ActionResult AddAuthSyncCustomField()
        {
            return View(new AddAuthSyncCustomFieldViewModel());
        }

        [HttpPost]
        public ActionResult AddAuthSyncCustomField(AddAuthSyncCustomFieldViewModel model)
        {
            if (ModelState.IsValid)
            {
                var errors = _systemConfigurationWebAppService.AddAuthSyncCustomField(model);
                if (errors.Any())
                {
                    // Unlike the tenant forms, this view model holds its errors in ErrorList.
                    model.ErrorList = errors;
                    return View(model);
                }
                return RedirectToAction("AuthSyncCustomFields");
            }
            return View(model);
        }

        public ActionResult AuthSyncCustomFieldsList()
        {
            var res = _systemConfigurationWebAppService.GetCustomFieldsToSyncList();
            return Json(res);
        }

        [HttpPost]
        public ActionResult DeleteAuthSyncCustomField(string customFieldId)
        {
            var result = _systemConfigurationWebAppService.DeleteAuthSyncCustomField(customFieldId);
            return Json(new { result = result });
        }

        public ActionResult MergedAppSettings()
        {
            // Secret values stay out of the merged settings unless the query string asks for them.
            bool addSecretData = false;
            // A missing parameter gives null. A repeated one gives its values joined with commas,
            // which the check below scans as a whole.
            string secretParam = HttpContext.Request.Query["secret"];

            //check if 'secret=true' is used as query param
            if (secretParam != null)
            {
                // This is a case-sensitive substring match. "?secret=true" and "?secret=1" turn it
                // on, and so does "?secret=10". "?secret=True" and "?secret=yes" do not.
                if (secretParam.Contains("true") || secretParam.Contains("1"))
                {
                    addSecretData = true;
                }
            }


            var model = _systemConfigurationWebAppService.GetMergedAppSettings(addSecretData);
            return View(model);
        }

        public ActionResult BundleInfo()
        {
            var model = _systemConfigurationWebAppService.GetBundleInfo();
            return View(model);
        }
    }
}
