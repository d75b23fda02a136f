namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Inherits the job scheduling keys. Nothing in this class copies LicenseServerUrl into
/// ReportServerUrl, so an unset ReportServerUrl reads as null here.
/// </summary>
public class ReportSystemInfoSettings : JobSettings
{     
    /// <summary>
    ///ReportSystemInfo will report to license server. 
    ///Will pick setting defined in installation, client may overrule setting in order to perform their own reporting.
    /// </summary>
    public string LicenseServerUrl { get; set; }
    ///<summary>
    ///Will default to LicenserServerUrl but ReportServerUrl setting may be overriden to perform their own reporting.
    ///The client/custommer could for example setup a local ReportServer and reporting bot licenses and other ReportSystemInfo.
    /// </summary>
    public string ReportServerUrl { get; set; }
    /// <summary>
    /// Client reporting does not write ClientName to application system settings.
    /// Client using ClientName as user.
    /// Will use the ClientName to license server to retrieve the License that the client needs.
    /// </summary>
    public string ClientName { get; set; }
    /// <summary>
    /// SecurityKey in crypted form
    /// Used in conjunction with ClientName
    /// </summary>
    public string ClientSecurityKey { get; set; }
    /// <summary>
    /// ApiKey used in REST calls
    /// </summary>
    public string UserApiKey { get; set; }
    /// <summary>
    /// Debug mode, logs API GET, PUT and POST urls to console.
    /// </summary>
    public bool JsonDebugLog { get; set; }
}
