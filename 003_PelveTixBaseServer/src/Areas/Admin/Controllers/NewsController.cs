/*
 * Shows and handles the admin form for adding a news post for the tenant in the active-tenant
 * cookie. New builds the form model through NewsWebAppService. Save checks the posted model,
 * passes it to the service with the current user's id and name, and redisplays the New view. On
 * success it shows a fresh model with the success message; otherwise it shows the submitted model
 * with an error.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.News;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Server.Helpers;


namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    [Area("Admin")]
    [Authorize]
    public class NewsController : Controller
    {
        private NewsWebAppService _newsWebAppService;

        public NewsController(NewsWebAppService newsWebAppService)
        {
            _newsWebAppService = newsWebAppService;
        }

        public ActionResult New()
        {
            string activeTenandId = this.HttpContext.GetActiveTenantIdCookie();
            NewsNewPostViewModel model = _newsWebAppService.GetModelForAddView(activeTenandId);
            return View(model);
        }


        [HttpPost]
        public ActionResult Save(NewsNewPostViewModel model)
        {
            string activeTenandId = this.HttpContext.GetActiveTenantIdCookie();
            if (ModelState.IsValid)
            {
                string userId = HttpContext.User.UserId();
                string username = HttpContext.User.Username();

                var res = _newsWebAppService.Save(model, userId, username);
                if (res.StatusOk)
                {
                    NewsNewPostViewModel successModel = _newsWebAppService.GetModelForAddView(activeTenandId);                   
                    successModel.SuccessMessage = res.Message;
                    // Cleared so the view shows the fresh model's values rather than the posted
                    // values that model binding kept in ModelState.
                    ModelState.Clear();
                    return View("New", successModel);
                }
                else
                {
                    // The service's friendly message is shown rather than its raw message, and the
                    // user's input stays in the form.
                    model.ErrorMessage = res.FriendlyErrorMessage;
                }
            }
            // Refilled on both the invalid-input path and the failed-save path before the posted
            // model is redisplayed.
            model.SettingList = _newsWebAppService.GetSettingSelectList(activeTenandId);
            return View("New", model);
        }
    }
}
