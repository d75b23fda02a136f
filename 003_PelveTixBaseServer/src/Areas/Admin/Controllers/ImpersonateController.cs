/*
 * Lets a user who meets the impersonation policy pick another user and sign in as them. Index asks
 * ImpersonateWebAppService for the candidates of the tenant in the active-tenant cookie and
 * renders them. LogIn posts the chosen id back and has the service log in by that id on the
 * current HttpContext. It then records the starting user's name in a cookie and redirects to the
 * start page on success, or to Home otherwise.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    [Area("Admin")]
    [Authorize(Policy = "PelveTix_Base_Policy_Impersonate")]
    public class ImpersonateController : Controller
    {
        private readonly ImpersonateWebAppService _impersonateWebAppService;
        private readonly HomePageHelper _homePageHelper;
        private readonly ILogger _logger;
        public ImpersonateController(ImpersonateWebAppService impersonateWebAppService, HomePageHelper homePageHelper, ILogger<ImpersonateController> logger)
        {
            _impersonateWebAppService = impersonateWebAppService;
            _homePageHelper = homePageHelper;
            _logger = logger;
        }

        public IActionResult Index()
        {
            ImpersonateViewModel model = new ImpersonateViewModel();
            // If fetching candidates throws, the error is logged and the view is still rendered
            // with the empty model, so the page shows no candidates instead of failing.
            try
            {
                string activeTenantId = this.HttpContext.GetActiveTenantIdCookie();
                var candidates = _impersonateWebAppService.GetCandidates(HttpContext, activeTenantId);
                model.ImpersonateCandidates = candidates;
                return View(model);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in Index");
            }
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult LogIn(string candidateSelect)
        {
            string selectedCandidateId = candidateSelect;
            // Read before LoginByUserId, which receives HttpContext and so can change the
            // signed-in user.
            string currentUserName = HttpContext.User.Username();

            bool loginResult = _impersonateWebAppService.LoginByUserId(selectedCandidateId, HttpContext);

            // The cookie is written whether or not the login succeeded, holding the name of the
            // administrator who started it, protected so that no visitor can forge it.
            HttpContext.AddGeneralCookie("ImpersonateUserName", currentUserName, protect: true);

            if(loginResult)
            {
                // LocalRedirect accepts only local URLs, so the configured start page has to be a
                // path within this site.
                return LocalRedirect(_homePageHelper.GetStartPage());
            }
            return RedirectToAction("Index", "Home");
        }
    }
}
