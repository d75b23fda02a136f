/*
 * Admin MVC endpoints for the advanced filter page. Lucene renders the view with the active tenant
 * id from the auth cookie as its model, and Search runs a filter search and returns the results as
 * JSON.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    [Area("Admin")]
    [Microsoft.AspNetCore.Authorization.Authorize]
    public class AdvancedFilterController : Controller
    {
        private readonly AdvancedFilterWebAppService _advancedFilterWebAppService;
        private readonly AppSettings _appSettings;

        public AdvancedFilterController(AdvancedFilterWebAppService advancedFilterWebAppService, AppSettings appSettings)
        {
            _advancedFilterWebAppService = advancedFilterWebAppService;
            _appSettings = appSettings;
        }

        public IActionResult Lucene()
        {
            var cookieHelper = AuthCookieHelperFactory.Create(HttpContext, _appSettings.CookiesSettings);
            string tenantId = cookieHelper.ActiveTenantIdCookie;
            return View("Lucene", tenantId);
        }

        [HttpPost]
        public ActionResult Search(string search, int entityId, string tenantId, string parentIds)
        {
            var cookieHelper = AuthCookieHelperFactory.Create(HttpContext, _appSettings.CookiesSettings);
            string activeTenantId = cookieHelper.ActiveTenantIdCookie;
            if (string.IsNullOrEmpty(activeTenantId))
            {
                return Unauthorized();
            }
            // The posted tenantId is always replaced by the cookie's tenant, so the search runs
            // for the cookie's tenant whatever the client sends.
            tenantId = activeTenantId;
            // search and parentIds are semicolon-separated lists that the web app service splits.
            var list = _advancedFilterWebAppService.Search(search, entityId, tenantId, parentIds);
            return Json(list);
        }
    }
}
