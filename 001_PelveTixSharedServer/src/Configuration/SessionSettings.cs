/*
 * Session options held as plain properties. Two string settings are parsed, each time they are
 * read, into ASP.NET Core's CookieSecurePolicy and SameSiteMode enums.
 */
using System;

using Microsoft.AspNetCore.Http;

namespace PelveTix.Shared.Server.Configuration
{
  public class SessionSettings
  {
    #region "properties"

    #region public

    public int IdleTimeoutInMinutes { get; set; }
    public string CookieSecurePolicy { get; set; }

    public CookieSecurePolicy CookieSecurePolicyType
    {
      get
      {
        // This TryParse overload is case-sensitive, so "Always" parses but "always" does not. A
        // null or unknown value throws when the property is read, not when the settings are
        // loaded.
        if(Enum.TryParse(CookieSecurePolicy, out CookieSecurePolicy type))
        {
          return type;
        }
        else
        {
          throw new NotImplementedException("CookieSecurePolicy not supported: " + CookieSecurePolicy);
        }
      }
    }

    public string CookieSameSite { get; set; }

    public SameSiteMode CookieSameSiteMode
    {
      get
      {
        // Same parsing rule as above, applied to SameSiteMode values such as "Lax" or "Strict".
        if(Enum.TryParse(CookieSameSite, out SameSiteMode sameSiteMode))
        {
          return sameSiteMode;
        }
        else
        {
          throw new NotImplementedException("CookieSameSiteMode not supported: " + CookieSameSite);
        }
      }
    }

    public bool CookieHttpOnly { get; set; }
    public bool CookieIsEssential { get; set; }
    public string CookieName { get; set; }

    #endregion

    #endregion
  }
}
