using System.Security.Claims;

namespace PelveTix.Shared.Authorization;

/// <summary>
/// What the sign-in and sign-out behaviours read from a user's claims.
/// </summary>
public class SharedLoginHelper
{
    public const string TenantIdClaimType = "tid";

    /// <summary>
    /// The tenants the user's "tid" claims give access to, each once.
    /// </summary>
    public IEnumerable<string> GetTenantIds(ClaimsPrincipal claimsPrincipal)
    {
        return claimsPrincipal.Claims
            .Where(x => x.Type == TenantIdClaimType && !string.IsNullOrEmpty(x.Value))
            .Select(x => x.Value)
            .Distinct()
            .ToList();
    }
}
