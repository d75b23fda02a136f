/*
 * Target shape for tenants_sync results; deletedUtc is nullable since deleted tenants are
 * requested too, and SyncTenants copies it to the store.
 */
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth.Responses
{
    public class TenantsResponse
    {
        public class Tenant
        {
            public string tenantId { get; set; }
            public string name { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
            public DateTime? deletedUtc { get; set; }
        }

        public List<Tenant> tenants_sync { get; set; }
    }
}
