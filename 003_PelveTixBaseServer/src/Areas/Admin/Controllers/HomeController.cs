using Microsoft.AspNetCore.Mvc;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

/// <summary>
/// The admin start page (~/Admin/Home) and the error pages that ErrorPageHelper and
/// BaseRoutingDefinition send users to.
/// </summary>
[Area("Admin")]
public class HomeController : Controller
{
    public IActionResult Index()
    {
        return View();
    }

    public IActionResult Error404()
    {
        return View();
    }

    public IActionResult Error500()
    {
        return View();
    }

    public IActionResult ErrorException()
    {
        return View();
    }
}
