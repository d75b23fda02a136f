/*
 * In-memory IRestService that stores each message in a public list instead of sending it, and
 * always reports success with an empty error message, so tests can inspect what would have been
 * sent.
 */
using System.Collections.Generic;
using PelveTix.Base.Server.Code.Logging;
using PelveTix.Base.Server.Code.Logging.Contracts;

namespace PelveTix.Base.Server.Code.Logging {
    public class TestFacadeRestService : IRestService {
        /// <summary>
        /// These lists are never cleared here and grow for the life of the instance. List&lt;T&gt;
        /// is not synchronized for concurrent callers.
        /// </summary>
        public List<LogMessage> LogMessages = new List<LogMessage>();
        public List<HeartbeatMessage> HeartbeatMessages = new List<HeartbeatMessage>();

        public RestResult SendLogMessage(LogMessage logMessage) {
            LogMessages.Add(logMessage);
            return new RestResult {
                ErrorMessage = string.Empty,
                IsSuccess = true
            };
        }

        public RestResult SendHeartbeatMessage(HeartbeatMessage heartbeatMessage) {
            HeartbeatMessages.Add(heartbeatMessage);
            return new RestResult {
                ErrorMessage = string.Empty,
                IsSuccess = true
            };
        }
    }

}
