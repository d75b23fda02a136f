/*
 * Static factory that builds a new AuthCookieHelper from a request context and cookie settings on
 * every call.
 */
using Microsoft.AspNetCore.Http;

using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Authorization
{
  public class AuthCookieHelperFactory
  {
    #region "methods"

    public static AuthCookieHelper Create(HttpContext context, CookiesSettings cookiesSettings)
    {
      return new AuthCookieHelper(context, cookiesSettings);
    }

    #endregion
  }
}
