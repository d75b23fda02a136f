/*
 * Serves the admin pages that manage an outgoing email queue, and every action needs the email
 * queue policy. Most actions read the active tenant id from a cookie and pass it, with the user or
 * the configured email settings, to a web app service. That service builds the view models, saves
 * emails, resets and deletes queue items and runs trial sends. The queue app service sends the
 * queued emails. The save actions redirect to List on success and otherwise show the form again
 * with error messages, while GetQueueItems and DeleteQueueItem answer with JSON instead of views.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Authorize(Policy = "PelveTix_Base_Policy_EmailQueueManage")]
[Area("Admin")]
public class EmailController : Controller
{
    /// <summary>
    /// Supplies the default email mode for Play and the retry count passed to queue operations.
    /// </summary>
    private EmailSettings _emailSettings;
    private readonly EmailSendQueueAppService _emailSendQueueAppService;
    private readonly EmailWebAppService _emailWebAppService;

    public EmailController(EmailSettings emailSettings,
                           EmailSendQueueAppService emailSendQueueAppService,
                           EmailWebAppService emailWebAppService)
    {
        _emailSettings = emailSettings;
        _emailSendQueueAppService = emailSendQueueAppService;
        _emailWebAppService = emailWebAppService;
    }

    public ActionResult Add()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var model = _emailWebAppService.BuildAddModel(tenantId, User);
        return View(model);
    }


    public ActionResult Mode()
    {
        var model = _emailWebAppService.BuildModeModel();
        return View(model);
    }


    public ActionResult Play(PelveTix.Shared.Core.Types.EmailModeType emailModeType = 0)
    {
        // A bound mode of Unknown falls back to the mode set in the email settings.
        if ( emailModeType == PelveTix.Shared.Core.Types.EmailModeType.Unknown )
        {
            emailModeType = _emailSettings.EmailMode;
        }

        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var model = _emailWebAppService.BuildPlayModel(tenantId, User, emailModeType);
        return View(model);
    }



    public ActionResult RunJob()
    {
        // Sends the queued emails during this request with the configured retry count. It then
        // renders the List view directly rather than redirecting, so the browser stays on the
        // RunJob URL.
        _emailSendQueueAppService.SendEmailsInQueue(_emailSettings.EmailSendQueuedEmailRetryCount);

        return View("List");
    }


    public ActionResult Reset(string id)
    {
        // Like RunJob, this renders List in place instead of redirecting.
        _emailWebAppService.ResetQueuedEmail(id);

        return View("List");
    }



    public ActionResult ResetAllErrors()
    {
        _emailWebAppService.ResetAllQueuedEmailErrors(_emailSettings.EmailSendQueuedEmailRetryCount);

        return View("List");
    }



    public ActionResult Edit(string id)
    {
        var viewModel = _emailWebAppService.GetEditViewModel(id);
        // A null model means no email was found for the id, so the user is sent to the admin 404
        // page.
        if (viewModel == null)
        {
            return LocalRedirect("/Admin/Home/Error404");
        }

        return View("Edit", viewModel);
    }



    [HttpPost]
    public ActionResult SaveAdd(EmailAddOrEditViewModel model)
    {
        if (ModelState.IsValid)
        {
            var tenantId = HttpContext.GetActiveTenantIdCookie();
            // Files uploaded with the form go to the service together with the bound model.
            var responseToken = _emailWebAppService.SaveAdd(model, tenantId, Request.Form.Files);
            if (responseToken.IsValid)
            {
                return RedirectToAction("List");
            }
            // The service's error list replaces the model's list, and the Add form is shown again.
            model.Errors = responseToken.Errors;
        }
        else
        {
            // Only the first message of each failing field is kept. For example, a field that
            // fails two rules adds one message.
            var allErrors = ModelState.Select(x => x.Value.Errors).Where(y => y.Count > 0).ToList();
            foreach (var errors in allErrors)
            {
                model.Errors.Add(errors[0].ErrorMessage);
            }
        }

        return View("Add", model);
    }



    [HttpPost]
    public ActionResult SaveEdit(EmailAddOrEditViewModel model)
    {
        if (ModelState.IsValid)
        {
            var tenantId = HttpContext.GetActiveTenantIdCookie();
            var responseToken = _emailWebAppService.SaveEdit(model, tenantId, Request.Form.Files);
            if (responseToken.IsValid)
            {
                return RedirectToAction("List");
            }
            model.Errors = responseToken.Errors;
        }
        else
        {
            // Collects errors the same way as SaveAdd, but shows the Edit form again.
            var allErrors = ModelState.Select(x => x.Value.Errors).Where(y => y.Count > 0).ToList();
            foreach (var errors in allErrors)
            {
                model.Errors.Add(errors[0].ErrorMessage);
            }
        }

        return View("Edit", model);
    }


    public ActionResult List()
    {
        return View();
    }



    public ActionResult GetQueueItems()
    {
        var tenantId = HttpContext.GetActiveTenantIdCookie();
        // Fetches the active tenant's queue items sorted by date, newest first, with the
        // configured retry count.
        var serverResponse = _emailWebAppService.GetAll(0, 0, PelveTix.Shared.Core.Types.SortType.SortByDateDESC, tenantId, _emailSettings.EmailSendQueuedEmailRetryCount);

        return Json(serverResponse);
    }




    [HttpPost]
    public ActionResult DeleteQueueItem(string id)
    {
        // An empty ServerResponse stands for success. A failed delete adds a message that names
        // the id.
        var response = new PelveTix.Shared.Core.Models.ServerResponse();

        var result = _emailWebAppService.DeleteQueueItem(id);

        if (!result)
        {
            response.Errors.Add("Failed to delete queue item with id: " + id);
        }

        return Json(response);
    }



    [HttpPost]
    public ActionResult RunPlay(EmailPlayViewModel model)
    {
        // An invalid post shows the bound model unchanged. A valid post shows the model that the
        // service returns after the play run, which also receives the uploaded files.
        if (ModelState.IsValid)
        {
            model = _emailWebAppService.RunPlay(model, Request.Form.Files);
        }

        return View("Play", model);
    }
}
