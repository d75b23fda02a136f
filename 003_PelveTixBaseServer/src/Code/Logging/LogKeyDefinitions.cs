/*
 * Uppercase string keys for log fields, including a second set with a 2 suffix beside the entity
 * keys, and two methods that sort the keys by value type. Each of the fourteen constants appears
 * in exactly one of the two lists.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Server.Code.Logging {
    public class LogKeyDefinitions {
        public const string UserId = "USERID";
        public const string UserName = "USERNAME";

        public const string EntityId = "ENTITYID";
        public const string EntityType = "ENTITYTYPE";
        public const string EntityTypeName = "ENTITYTYPENAME";
        public const string EntityValueName = "ENTITYVALUENAME";

        /// <summary>
        /// These four mirror the entity keys above; only EntityType2 goes to the int list.
        /// </summary>
        public const string EntityId2 = "ENTITYID2";
        public const string EntityType2 = "ENTITYTYPE2";
        public const string EntityTypeName2 = "ENTITYTYPENAME2";
        public const string EntityValueName2 = "ENTITYVALUENAME2";

        public const string RawUrl = "RAWURL";
        public const string AbsoluteUri = "ABSOLUTEURI";

        public const string AdditionalInformation = "ADDITIONALINFORMATION";

        public const string Heartbeat = "HEARTBEAT";

        /// <summary>
        /// Each call builds a new list, so a caller may change it freely. It holds twelve keys:
        /// every constant except the two entity-type keys.
        /// </summary>
        public static List<string> GetDefaultStringKeys() {
            return new List<string> {
                UserId, UserName,
                EntityId, EntityTypeName, EntityValueName,
                EntityId2, EntityTypeName2, EntityValueName2,
                RawUrl, AbsoluteUri,
                AdditionalInformation, Heartbeat
            };
        }

        /// <summary>
        /// Only EntityType and EntityType2, matching the int EntityType property on Entity.
        /// </summary>
        public static List<string> GetDefaultIntKeys() {
            return new List<string> {
                EntityType, EntityType2
            };
        }
    }
}
