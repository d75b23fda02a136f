/*
 * Data contract that LogMessage nests twice, as Entity and Entity2, giving an entity's id, value
 * name, numeric type and type name.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace PelveTix.Base.Server.Code.Logging.Contracts {
    [DataContract]
    public class Entity {
        [DataMember]
        public string EntityId { get; set; }

        [DataMember]
        public string EntityValueName { get; set; }

        [DataMember]
        public int EntityType { get; set; }

        [DataMember]
        public string EntityTypeName { get; set; }
    }
}
