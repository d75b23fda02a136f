/*
 * Holds a tenant ID and a user ID, both nullable and settable.
 */
namespace PelveTix.Shared.Core.Models.Auth
{
    public class AuthSharedExternalUserModel
    {
        public string? TenantId { get; set; }

        public string? UserId { get; set; }
    }
}
