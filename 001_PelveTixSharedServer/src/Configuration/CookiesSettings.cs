using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Setting to be used in cookieBuilder property of CookieAuthenticationOptions that controls aspects of the cookie.
/// <example>Eg "CookieBuilder.IsEssential = true;" to cookies bypass GDPR based User consent</example>
/// </summary>
public class CookiesSettings
{

    /// <summary>
    /// Used as prefix if no CookieName was defined
    /// </summary>
    public string Prefix { get; set; }        
    /// <summary>
    /// The class has no constructor, so unconfigured flags are false, ExpirationInMinutes is 0 and
    /// strings are null.
    /// </summary>
    public string CookieName { get; set; }
    /// <summary>
    /// Defines the visibility of the cookie (that is, the URLs the cookie is sent to).
    /// <example>"example.com" </example>
    /// </summary>
    public string Domain { get; set; }
    /// <summary>
    /// Defines the visibility of the cookie (that is, the URLs the cookie is sent to.)
    /// <example>'/apps/MyApp'</example>
    /// </summary>
    public string Path { get; set; }
    /// <summary>
    /// Controls browser usage.
    /// <example>Default setting 'Always'</example>
    /// <example>These setting should only be to 'None',for some spesific scenarios, when iframe is used and browser is Safari Mac</example>
    /// </summary>
    public string CookieSecurePolicy { get; set; }
    /// <summary>
    /// Controls the usage of cookies to 3rd-party sites.
    /// Should cookie only be available on first-party site,set mode to 'Strict'.
    /// <example>Default setting 'None',(which is wide open cookie mode)</example>
    /// </summary>
    public string CookieSameSite { get; set; }
    /// <summary>
    /// Controls browser usage.
    /// <example>Set cookie not accessible from Javascript in the browser</example>
    /// </summary>
    public bool CookieHttpOnly { get; set; }
    /// <summary>
    /// Define how long the cookie valid on the browser. Should only define cookies as transient when needed.
    /// <example>Eg "20" equals too 'IsPersistent = false' in AuthenticationProperties set in login process</example>
    /// </summary>
    public int ExpirationInMinutes { get; set; }
    /// <summary>
    /// Should this cookie bypass GDPR based User consent.
    /// <example>For general/default setting, no cookie should bypass GDPR User consent.So this option should only be true for some spesific scenarios.</example>
    /// </summary>
    public bool CookieIsEssential { get; set; }
    /// <summary>
    /// If TicketStoreMode='LocalCache' apps will save UserTicket in server memory and send a key to the browser.
    /// </summary>
    public string TicketStoreMode { get; set; }
    /// <summary>
    /// Controls browser usage.
    /// <example>Default setting 'Always'</example>
    /// <example>These setting should only be to 'None',for some spesific scenarios, when iframe is used and browser is Safari Mac</example>
    /// </summary>
    public CookieSecurePolicy CookieSecurePolicyType 
    {
        get 
        {
            // The initial Always is never returned, because TryParse assigns its out value even
            // when it fails. Null or unrecognised text throws on each read.
            var mode = Microsoft.AspNetCore.Http.CookieSecurePolicy.Always;
            // Matching is case-sensitive: "Always" parses, "always" throws. Numeric text also
            // parses.
            if (System.Enum.TryParse(CookieSecurePolicy, out mode))
            {
                return mode;
            }
            throw new NotImplementedException("CookieSecurePolicy not supported: " + mode.ToString());
        }
    }
    /// <summary>
    /// Controls the usage of cookies to 3rd-party sites.
    /// Should cookie only be available on first-party site,set mode to 'Strict'.
    /// <example>Default setting 'None',(which is wide open cookie mode)</example>
    /// </summary>
    public SameSiteMode CookieSameSiteMode
    {
        get
        {
            // As above, None is not a fallback. A missing CookieSameSite throws rather than
            // returning None.
            var mode = SameSiteMode.None;
            if (System.Enum.TryParse(CookieSameSite, out mode))
            {
                return mode;
            }
            throw new NotImplementedException("CookieSameSiteMode not supported: " + mode.ToString());
        }
    }
    public TicketStoreModeType TicketStoreModeType
    {
        get
        {
            // LocalCache is not a fallback either. A null TicketStoreMode throws on read.
            var mode = TicketStoreModeType.LocalCache;
            if (System.Enum.TryParse(TicketStoreMode, out mode))
            {
                return mode;
            }
            throw new NotImplementedException("TicketStoreType not supported: " + mode.ToString());
        }
    }
}
