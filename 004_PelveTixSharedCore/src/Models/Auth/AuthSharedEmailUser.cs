namespace PelveTix.Shared.Core.Models.Auth;

/// <summary>
/// A local user's email address and whether it is confirmed.
/// </summary>
public class AuthSharedEmailUser
{
    public string UserId { get; set; }
    public string? Email { get; set; }
    public string? TenantId { get; set; }
    public bool EmailConfirmed { get; set; }
}
