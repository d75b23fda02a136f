namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// No defaults are set. Absent keys leave strings null, flags false and TimeoutInSeconds 0.
/// </summary>
public class MonitorSettings
{
    public MonitorSettings()
    {
    }
    /// <summary>
    /// Used as an identifier or origin for Monitor logging
    /// </summary>
    public string ApplicationName { get; set; }
    /// <summary>
    /// Url used to call the Monitor service
    /// </summary>
    public string EndpointUrl { get; set; }
    /// <summary>
    /// Will wait this amount of second before throw a connection error and continue execute application
    /// </summary>
    public int TimeoutInSeconds { get; set; }
    /// <summary>
    /// Show debug message when called
    /// </summary>
    public bool DebugMode { get; set; }
    /// <summary>
    /// Uses a Monitor fake/stub instead of using the Monitor library. Only used when testing
    /// </summary>
    public bool UseTestFacade { get; set; }
    /// <summary>
    /// ClientName/Hostname related to account specific setting SiteSettingMonitor
    /// </summary>
    public string ClientName { get; set; }
    /// <summary>
    /// SecurityKey related to account specific setting SiteSettingMonitor
    /// </summary>
    public string ClientSecurityKey { get; set; }
    /// <summary>
    /// SecondaryEndpointUrl url used to call the Monitor service, used when primary endpoint fails
    /// </summary>
    public string SecondaryEndpointUrl { get; set; }
    public string OverrideApiKey { get; set; }
}
