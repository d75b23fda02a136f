/*
 * Sends heartbeats, optionally with extra info, an identifier and an interval in seconds.
 */
namespace PelveTix.Base.Server.Code.Logging;

public interface IHeartbeatClient
{
    void Heartbeat();
    void Heartbeat(string additonalInfo, string? identifier = null, int? intervalInSeconds = null);
}
