/*
 * Plain classes shaped to hold a user-sync result and a validation result. UsersResponse holds a
 * users_sync list of nested User objects, each with a detail record and lists of tenants, roles
 * with role entities, groups and custom field values. ValidateUserResponse holds a single boolean.
 * There are no attributes or logic, so the property names alone must match the incoming field
 * names.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Base.Server.Code.Syncing.Auth.Responses {
    public class ValidateUserResponse {
        public bool validateUser { get; set; }
    }

    public class UsersResponse {
        /// <summary>
        /// Stays null, not empty, unless it is set.
        /// </summary>
        public List<User> users_sync { get; set; }

        public class Account {
            public string accountId { get; set; }
            public string username { get; set; }
        }

        public class Detail {
            public string firstName { get; set; }
            public string lastName { get; set; }
            public string mainPhone { get; set; }
            public string workPhone { get; set; }
            public string email { get; set; }
            public string otherEmail { get; set; }
            public string website { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// This nested User is separate from Logging.Contracts.User, so code that uses both
        /// namespaces must name it UsersResponse.User.
        /// </summary>
        public class User {
            public string userId { get; set; }
            public string displayName { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
            /// <summary>
            /// deletedUtc is the only nullable timestamp here; unset non-nullable timestamps hold
            /// DateTime.MinValue.
            /// </summary>
            public DateTime? deletedUtc { get; set; }
            public Detail detail { get; set; }
            /// <summary>
            /// Tenants is the only capitalised property in these classes.
            /// </summary>
            public List<Tenant> Tenants { get; set; }
            public List<Role> roles { get; set; }
            public List<Group> groups { get; set; }
            public List<CustomFieldValue> customFieldValues { get; set; }
        }

        public class Group {
            public string groupId { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Groups and custom field values refer to a tenant only by this id string, not by a
            /// Tenant object.
            /// </summary>
            public string tenantId { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
        }

        public class Role {
            public string roleId { get; set; }
            public string name { get; set; }
            public bool isEntityRole { get; set; }
            public List<RoleEntity> roleEntities { get; set; }
        }

        public class RoleEntity {
            public string name { get; set; }
            public string entityId { get; set; }
        }

        public class Tenant {
            public string tenantId { get; set; }
            public string name { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
        }

        public class CustomFieldValue {
            public string customFieldId { get; set; }
            /// <summary>
            /// The value is kept as a string whatever the field's kind.
            /// </summary>
            public string value { get; set; }
            public string tenantId { get; set; }
        }
    }
}
