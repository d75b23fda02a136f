/*
 * Reads and writes three cookies for one HTTP request: the active tenant id, the active tenant
 * name and a JWT. The constructor builds each cookie name from the configured prefix. The read
 * properties look those names up in the incoming request. AddCookies appends all three to the
 * response with one shared expiry, and DeleteCookies removes them. The claims overload of
 * AddCookies first creates a token through GraphQLBearerTokenHelper and then passes it to the
 * string overload.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;

using Microsoft.AspNetCore.Http;

using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Authorization
{
  public class AuthCookieHelper
  {
    private readonly HttpContext _context;
    private readonly CookiesSettings _cookiesSettings;

    #region "constructors and destructors"

    public AuthCookieHelper(HttpContext context, CookiesSettings cookiesSettings)
    {
      _context = context;
      _cookiesSettings = cookiesSettings;
      // With Prefix "pt" the names become "ptActiveTenantId", "ptActiveTenantName" and "pt__auth".
      // The name properties stay settable, and every read, write and delete uses their current
      // value.
      ActiveTenantIdCookieName = _cookiesSettings.Prefix + "ActiveTenantId";
      ActiveTenantNameCookieName = _cookiesSettings.Prefix + "ActiveTenantName";
      JwTCookieName = _cookiesSettings.Prefix + "__auth";
    }

    #endregion

    /// <summary>
    /// Request.Cookies holds only what the client sent, so cookies appended by AddCookies during
    /// the same request are not seen here.
    /// </summary>
    public string ActiveTenantIdCookie => _context.Request.Cookies[ActiveTenantIdCookieName];
    public string ActiveTenantIdCookieName { get; set; }
    public string ActiveTenantNameCookie => _context.Request.Cookies[ActiveTenantNameCookieName];
    public string ActiveTenantNameCookieName { get; set; }
    public string JwTCookie => _context.Request.Cookies[JwTCookieName];
    public string JwTCookieName { get; set; }

    public void AddCookies(string tenantId, string tenantName, IEnumerable<Claim> userClaims)
    {
      // Passes the same ExpirationInMinutes + 1 value that the string overload uses for the cookie
      // expiry; a setting of 30 gives 31.
      string jwtToken = GraphQLBearerTokenHelper.CreateUserJWTToken(userClaims, _cookiesSettings.ExpirationInMinutes + 1);
      AddCookies(tenantId, tenantName, jwtToken);
    }

    public void AddCookies(string tenantId, string tenantName, string jwtToken)
    {
      CookieOptions cookieOptions;
      // Domain is set only when one is configured, and the expiry is computed from UtcNow on each
      // call. All three cookies share one options object, so they expire together.
      if(!string.IsNullOrEmpty(_cookiesSettings.Domain))
      {
        cookieOptions = new CookieOptions
        {
          Expires = DateTimeOffset.UtcNow.AddMinutes(_cookiesSettings.ExpirationInMinutes + 1),
          Domain = _cookiesSettings.Domain
        };
      }
      else
      {
        cookieOptions = new CookieOptions
        {
          Expires = DateTimeOffset.UtcNow.AddMinutes(_cookiesSettings.ExpirationInMinutes + 1)
        };
      }

      _context.Response.Cookies.Append(ActiveTenantIdCookieName, tenantId, cookieOptions);
      _context.Response.Cookies.Append(ActiveTenantNameCookieName, tenantName, cookieOptions);
      _context.Response.Cookies.Append(JwTCookieName, jwtToken, cookieOptions);
    }

    public void DeleteCookies()
    {
      // Domain is passed even when empty, because a cookie written with a domain is removed only
      // by a delete that carries the same domain.
      CookieOptions cookieOptions = new CookieOptions
      {
        Expires = DateTimeOffset.UtcNow.AddYears(-20),
        Domain = _cookiesSettings.Domain
      };
      _context.Response.Cookies.Delete(ActiveTenantIdCookieName, cookieOptions);
      _context.Response.Cookies.Delete(ActiveTenantNameCookieName, cookieOptions);
      _context.Response.Cookies.Delete(JwTCookieName, cookieOptions);
    }
  }
}
