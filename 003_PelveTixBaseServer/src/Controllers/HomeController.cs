/*
 * Serves the site root. It makes sure the request-culture cookie exists, seeding it with the
 * configured default culture when absent, and then redirects to the start page given by
 * HomePageHelper.
 */
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Controllers
{
    public class HomeController : Controller
    {
        private readonly AppSettings _appSettings;
        private readonly HomePageHelper _homePageHelper;
        
        public HomeController(AppSettings appSettings,
            HomePageHelper homePageHelper)
        {
            _appSettings = appSettings;
            _homePageHelper = homePageHelper;
        }

        public IActionResult Index()
        {
            // Default culture
            var cookieKey = CookieRequestCultureProvider.DefaultCookieName;
            string cookieValue = this.HttpContext.Request.Cookies[cookieKey];

            // An existing cookie is left untouched whatever culture it names; a new cookie lasts
            // one year from the moment it is set.
            if (cookieValue == null)
            {
                this.Response.Cookies.Append(
                    cookieKey,
                    CookieRequestCultureProvider.MakeCookieValue(
                        new RequestCulture(
                            _appSettings.LanguageSettings.DefaultCulture)),
                        new CookieOptions { Expires = DateTimeOffset.UtcNow.AddYears(1) });
            }

            // LocalRedirect throws InvalidOperationException if the start page URL is not local to
            // this site.
            return LocalRedirect(_homePageHelper.GetStartPage());
        }

    }
}
