/*
 * Data contract for one log entry, which RestService turns into JSON with Json.NET and PUTs to the
 * log-message route. Besides the level, logger, message and exception fields it nests a User, two
 * Entity records, a Url and a list of KeyValue pairs.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelveTix.Base.Server.Code.Logging.Contracts {
    [DataContract]
    public class LogMessage {
        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string Level { get; set; }

        [DataMember]
        public string LoggerName { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string AdditionalInformation { get; set; }

        [DataMember]
        public string ExceptionString { get; set; }

        [DataMember]
        public string ExceptionSource { get; set; }

        /// <summary>
        /// Unset, this is 0, not null.
        /// </summary>
        [DataMember]
        public int ExceptionNumber { get; set; }

        [DataMember]
        public string CustomerMessage { get; set; }

        [DataMember]
        public string SecretValraRiaPassword { get; set; }

        /// <summary>
        /// A non-nullable DateTime; if it is never set, DateTime.MinValue is sent.
        /// </summary>
        [DataMember]
        public DateTime LogMessageDate { get; set; }

        [DataMember]
        public User User { get; set; }

        [DataMember]
        public Entity Entity { get; set; }

        [DataMember]
        public Entity Entity2 { get; set; }

        [DataMember]
        public Url Url { get; set; }

        /// <summary>
        /// There is no initializer, so this stays null until assigned and callers must create the
        /// list before adding pairs.
        /// </summary>
        [DataMember]
        public List<KeyValue> KeyValues { get; set; }
    }
}
