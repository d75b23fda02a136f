/*
 * Contract for sending log and heartbeat messages to a remote service, with each call returning
 * its outcome as a RestResult.
 */
using PelveTix.Base.Server.Code.Logging.Contracts;

namespace PelveTix.Base.Server.Code.Logging
{
    public interface IRestService
    {
        RestResult SendLogMessage(LogMessage logMessage);
        RestResult SendHeartbeatMessage(HeartbeatMessage heartbeatMessage);
    }
}
