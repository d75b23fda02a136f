/*
 * Data contract nested in LogMessage that records a request's raw URL and absolute URI as strings.
 */
using System.Runtime.Serialization;

namespace PelveTix.Base.Server.Code.Logging.Contracts {
    [DataContract]
    public class Url {
        [DataMember]
        public string RawUrl { get; set; }

        [DataMember]
        public string AbsoluteUri { get; set; }
    }
}
