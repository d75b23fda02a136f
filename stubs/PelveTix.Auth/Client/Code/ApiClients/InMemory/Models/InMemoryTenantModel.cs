// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    public class InMemoryTenantModel
    {
        public string TenantId { get; set; }
        public string TenantName { get; set; }
    }
}
