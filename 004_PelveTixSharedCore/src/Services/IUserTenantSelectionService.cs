using System.Collections.Generic;
using System.Security.Claims;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// The tenant each user selected last, with the claims stored alongside it.
    /// </summary>
    public interface IUserTenantSelectionService
    {
        /// <summary>
        /// Null when the user has selected no tenant yet.
        /// </summary>
        string? GetLastSelectedTenantId(string userId);
        /// <summary>
        /// Replaces the claims stored with the user's last selection.
        /// </summary>
        void UpdateSecretData(string userId, IEnumerable<Claim>? userClaims);
    }
}
