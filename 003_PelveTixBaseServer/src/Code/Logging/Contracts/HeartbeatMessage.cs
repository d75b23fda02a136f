/*
 * Data contract that RestService turns into JSON and PUTs to the heartbeat route, carrying an
 * application name, a password field and free text.
 */
using System.Runtime.Serialization;

namespace PelveTix.Base.Server.Code.Logging.Contracts {
    [DataContract]
    public class HeartbeatMessage {

        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string SecretValraRiaPassword { get; set; }

        [DataMember]
        public string AdditionalInformation { get; set; }
    }
}
