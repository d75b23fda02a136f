/*
 * Target shape for the applications_sync query result; lowercase property names equal the query's
 * field names, and roles may arrive null, which SyncApplications replaces with an empty list.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth.Responses
{
    public class ApplicationsResponse
    {
        public class Application
        {
            public string systemUrl { get; set; }
            public string applicationId { get; set; }
            public string name { get; set; }
            public string tenantId { get; set; }
            public List<ApplicationRole> roles { get; set; }
        }

        public class ApplicationRole
        {
            public string roleId { get; set; }
            public string name { get; set; }
        }

        public List<Application> applications_sync { get; set; }
    }
}
