/*
 * Admin MVC endpoints for the general search page. Lucene renders the view with the cookie's
 * active tenant id, and Search returns matching results as JSON.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    [Area("Admin")]
    [Microsoft.AspNetCore.Authorization.Authorize]
    public class SearchController : Controller
    {
        private readonly SearchWebAppService _searchWebAppService;
        private readonly AppSettings _appSettings;

        public SearchController(SearchWebAppService searchWebAppService, AppSettings appSettings)
        {
            _searchWebAppService = searchWebAppService;
            _appSettings = appSettings;
        }

        public IActionResult Lucene()
        {
            var cookieHelper = AuthCookieHelperFactory.Create(HttpContext, _appSettings.CookiesSettings);
            string tenantId = cookieHelper.ActiveTenantIdCookie;
            return View("Lucene", tenantId);
        }

        [HttpPost]
        public ActionResult Search(string search, string tenantId)
        {
            var cookieHelper = AuthCookieHelperFactory.Create(HttpContext, _appSettings.CookiesSettings);
            string activeTenantId = cookieHelper.ActiveTenantIdCookie;
            if (string.IsNullOrEmpty(activeTenantId))
            {
                return Unauthorized();
            }
            // Whatever tenantId the client posts is overwritten with the cookie's active tenant,
            // so results are scoped to that tenant. A missing cookie has already produced a 401.
            tenantId = activeTenantId;
            var list = _searchWebAppService.Search(search, tenantId);
            return Json(list);
        }
    }
}
