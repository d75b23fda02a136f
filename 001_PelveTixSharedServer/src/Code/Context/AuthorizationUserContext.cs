/*
 * Holds who a request acts for: user context, active tenant, user id, super-admin flag.
 */
namespace PelveTix.Shared.Server.Code.Context;

public class AuthorizationUserContext
{
    public GraphQLUserContext UserContext { get; set; }
    public string ActiveTenantId { get; set; }
    public string UserId { get; set; }
    public bool IsSuperAdmin { get; set; }
}
