using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.StartupConfigures;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

/// <summary>
/// The admin start page (~/Admin/Home), the error pages that ErrorPageHelper and
/// BaseRoutingDefinition send users to, and the footer's language choice (/Admin/SetLanguage).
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

    /// <summary>
    /// The footer's language buttons post here: the chosen culture goes into the culture cookie,
    /// and the user goes back to the page the buttons were on.
    /// </summary>
    [HttpPost("/Admin/SetLanguage")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult SetLanguage(string culture, string returnUrl, [FromServices] AppSettings appSettings)
    {
        Response.Cookies.Append(
            StartupConfigureAuthCookieHelper.GetCultureProviderCookieName(appSettings),
            CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)),
            new CookieOptions { Expires = DateTimeOffset.UtcNow.AddYears(1) });

        return LocalRedirect(returnUrl);
    }
}
