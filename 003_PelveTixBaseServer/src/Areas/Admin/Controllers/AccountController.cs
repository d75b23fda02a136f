using Microsoft.AspNetCore.Mvc;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

/// <summary>
/// Serves the access-denied page of the auth cookie (/admin/account/accessdenied).
/// </summary>
[Area("Admin")]
public class AccountController : Controller
{
    public IActionResult AccessDenied()
    {
        return View();
    }
}
