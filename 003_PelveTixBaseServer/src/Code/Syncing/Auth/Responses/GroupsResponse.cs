/*
 * Target shape for groups_sync results; groups reuse the user response's custom field value type,
 * and deletedUtc is nullable because the query includes deleted groups.
 */
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth.Responses
{
    public class GroupsResponse
    {
        public class Group
        {
            public string groupId { get; set; }
            public string tenantId { get; set; }
            public string name { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
            public DateTime? deletedUtc { get; set; }
            public List<UsersResponse.CustomFieldValue> customFieldValues { get; set; }
        }

        public List<Group> groups_sync { get; set; }
    }
}
