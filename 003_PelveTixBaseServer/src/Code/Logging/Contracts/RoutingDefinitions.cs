/*
 * Relative routes that RestService resolves against its base address; it uses only the single
 * log-message and heartbeat routes.
 */
namespace PelveTix.Base.Server.Code.Logging.Contracts {
    public class RoutingDefinitions {
        public const string LogMessage_Put = "/monitoring/logMessage";
        public const string LogMessages_Put = "/monitoring/logMessages";
        public const string HeartbeatMessage_Put = "/monitoring/heartbeatMessage";
    }
}
