/*
 * Data contract nested in LogMessage that identifies a user by id and name.
 */
using System.Runtime.Serialization;

namespace PelveTix.Base.Server.Code.Logging.Contracts {
    [DataContract]
    public class User {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string UserName { get; set; }
    }
}
