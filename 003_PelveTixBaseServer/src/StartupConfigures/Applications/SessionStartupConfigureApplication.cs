/*
 * Adds the ASP.NET Core session middleware to the request pipeline, with the session cookie's name
 * and HttpOnly flag taken from SessionSettings.
 */
using PelveTix.Shared.Server.StartupConfigures;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace PelveTix.Base.Server.StartupConfigures.Applications
{
    /// <summary>
    /// The application-stage counterpart of SessionStartupConfigureService, whose AddSession call
    /// registers the session services this middleware depends on.
    /// </summary>
    public class SessionStartupConfigureApplication : BaseStartupConfigureItem, IStartupConfigureApplication
    {
        #region Public Methods and Operators

        /// <summary>
        /// Middleware added after this call can read HttpContext.Session; anything registered
        /// earlier in the pipeline runs without a session.
        /// </summary>
        public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
        {
            // These SessionOptions replace the options set in
            // SessionStartupConfigureService.ConfigureService rather than merging with them. Only
            // the cookie name, path and HttpOnly flag are set here.
            startupConfigureApplicationParams.ApplicationBuilder.UseSession(
                new SessionOptions
                    {
                        Cookie = new CookieBuilder
                                     {
                                         Name =
                                             startupConfigureApplicationParams.AppSettings.SessionSettings
                                             .CookieName,
                                         Path = "/",
                                         HttpOnly =
                                             startupConfigureApplicationParams.AppSettings.SessionSettings
                                             .CookieHttpOnly
                                     }
                    });
        }

        #endregion Methods
    }
}
