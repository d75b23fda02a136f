/*
 * Data contract that pairs a string key with an untyped value, plus a string naming the value's
 * full type.
 */
using System.Runtime.Serialization;

namespace PelveTix.Base.Server.Code.Logging.Contracts {
    [DataContract]
    public class KeyValue {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public object Value { get; set; }

        [DataMember]
        public string DataTypeFullName { get; set; }
    }
}
