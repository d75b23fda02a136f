/*
 * Target shape for the userByUserName queries, with nested classes mirroring the query's nested
 * selections. The claims-only query selects no detail or custom fields, so for that query those
 * properties stay null. Role claims sit on the user, while user claims sit on each account.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth.Responses
{
    public class UserInfoResponse
    {
        public class Detail
        {
            public string firstName { get; set; }
            public string lastName { get; set; }
        }

        public class UserByUserName
        {
            public string userId { get; set; }
            public string displayName { get; set; }
            public List<Account> accounts { get; set; }
            public Detail detail { get; set; }
            public List<Role> roles { get; set; }
            public List<RoleClaim> roleClaims { get; set; }
            /// <summary>
            /// Filled only by the query that passes a tenant id, and holds values for that tenant.
            /// </summary>
            public List<CustomFieldWithValue> customFieldsWithValue { get; set; }
        }

        public class UserClaim
        {
            public string type { get; set; }
            public string value { get; set; }
        }

        public class Account
        {
            public string accountId { get; set; }
            public string username { get; set; }
            public List<UserClaim> userClaims { get; set; }
        }

        public class Role
        {
            public string roleId { get; set; }
            public string name { get; set; }
        }

        public class RoleClaim
        {
            public string type { get; set; }
            public string value { get; set; }
        }

        public class CustomFieldWithValue
        {
            public string customFieldId { get; set; }
            public string customFieldValueId { get; set; }
            public string customFieldEntityId { get; set; }
            public string customFieldEntityName { get; set; }
            public string title { get; set; }
            public string tabName { get; set; }
            public string dataType { get; set; }
            /// <summary>
            /// Every typed value is declared as a string, so any parsing by dataType falls to
            /// whoever reads this object.
            /// </summary>
            public string intValue { get; set; }
            public string boolValue { get; set; }
            public string stringValue { get; set; }
            public string decimalValue { get; set; }
            public string dateTimeValue { get; set; }
            public string timeSpanValue { get; set; }
            public string optionFieldsJson { get; set; }
            public string optionValuesJson { get; set; }
        }

        /// <summary>
        /// Named after the query's root field so the result maps onto it; it stays null when no
        /// user object came back.
        /// </summary>
        public UserByUserName userByUserName { get; set; }

        /// <summary>
        /// Gives a short log-friendly text: userId u1 with detail A and B gives "UserByUserName:
        /// UserId: u1, Detail: firstname: A, lastname: B", without detail only the UserId part, and
        /// with no user an empty string.
        /// </summary>
        public override string ToString()
        {
            if (userByUserName != null)
            {
                var result = "UserByUserName: UserId: " + userByUserName.userId;
                if (userByUserName.detail != null)
                {
                    result += ", Detail: firstname: " + userByUserName.detail.firstName +
                              ", lastname: " + userByUserName.detail.lastName;
                }
                return result;
            }
            return string.Empty;
        }

    }
}
