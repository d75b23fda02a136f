/*
 * Plain data holder that pairs a tenant and client identifier with an entity id and name.
 */
namespace PelveTix.Base.Server.Models.Api;

public class BasicAuthTenantClientModel
{
    public string TenantId { get; set; }
    public string ClientId { get; set; }
    public string EntityId { get; set; }
    public string EntityName { get; set; }
}
