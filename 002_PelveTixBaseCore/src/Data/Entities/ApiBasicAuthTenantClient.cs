/*
 * Stores a basic-auth API client for one tenant: a display name and a username/password pair, tied
 * to a ClientId and to one entity by EntityId and EntityName.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    public class ApiBasicAuthTenantClient : BaseEntity
    {
        public ApiBasicAuthTenantClient(string tenantId) : base(tenantId)
        {

        }

        [Key]
        public int Id { get; set; }

        public string Name { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ClientId { get; set; }
        public string EntityId { get; set; }
        public string EntityName { get; set; }

    }
}
