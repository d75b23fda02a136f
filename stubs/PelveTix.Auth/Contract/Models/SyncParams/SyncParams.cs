// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.SyncParams
{
    /// <summary>
    /// Asks for the users of these tenants changed after ModifiedUtcDate, at most Take of them,
    /// with the values of these custom fields.
    /// </summary>
    public class UsersSyncParams
    {
        public string ClientId { get; set; }
        public List<string> TenantIds { get; set; }
        public DateTime ModifiedUtcDate { get; set; }
        public int Take { get; set; }
        public List<string> CustomFieldIds { get; set; }
    }

    public class TenantsSyncParams
    {
        public string ClientId { get; set; }
        public List<string> TenantIds { get; set; }
        public DateTime ModifiedUtcDate { get; set; }
        public int Take { get; set; }
    }

    public class GroupsSyncParams
    {
        public string ClientId { get; set; }
        public List<string> TenantIds { get; set; }
        public DateTime ModifiedUtcDate { get; set; }
        public int Take { get; set; }
        public List<string> CustomFieldIds { get; set; }
    }

    public class ApplicationSyncParams
    {
        public string ClientId { get; set; }
        public List<string> TenantIds { get; set; }
    }
}
