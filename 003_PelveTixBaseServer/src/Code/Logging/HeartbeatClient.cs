using PelveTix.Base.Server.Code.Logging.Contracts;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Code.Logging;

/// <summary>
/// Sends heartbeats to the monitor service at MonitorSettings.EndpointUrl. With the test facade on,
/// or no endpoint, heartbeats are kept in memory by the test facade instead.
/// </summary>
public class HeartbeatClient : IHeartbeatClient
{
    private readonly MonitorSettings _monitorSettings;
    private readonly IRestService _restService;

    public HeartbeatClient(MonitorSettings monitorSettings)
    {
        _monitorSettings = monitorSettings;
        _restService = monitorSettings.UseTestFacade || string.IsNullOrEmpty(monitorSettings.EndpointUrl)
            ? new TestFacadeRestService()
            : new RestService(monitorSettings.EndpointUrl, monitorSettings.TimeoutInSeconds);
    }

    /// <summary>
    /// A client of the program's monitor settings as they are now.
    /// </summary>
    public static HeartbeatClient DefaultClient => new(AppSettingsHelper.GetAppSettings().MonitorSettings);

    public void Heartbeat()
    {
        Heartbeat(string.Empty);
    }

    /// <summary>
    /// The identifier names the beating part after the application name; the interval says when
    /// the next heartbeat is due.
    /// </summary>
    public void Heartbeat(string additonalInfo, string? identifier = null, int? intervalInSeconds = null)
    {
        var applicationName = string.IsNullOrEmpty(identifier) ? _monitorSettings.ApplicationName : $"{_monitorSettings.ApplicationName}.{identifier}";
        var additionalInformation = intervalInSeconds == null ? additonalInfo : $"{additonalInfo} (next in {intervalInSeconds} s)";

        _restService.SendHeartbeatMessage(new HeartbeatMessage
        {
            ApplicationName = applicationName,
            SecretValraRiaPassword = RestService.ValraRiaPassword,
            AdditionalInformation = additionalInformation
        });
    }
}
