/*
 * Serves the Admin area's system menu page: only signed-in users reach Index, which renders its
 * default view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

[Area("Admin")]
[Authorize]
public class SystemMenuController : Controller
{
    public ActionResult Index()
    {
        return View();
    }
}
