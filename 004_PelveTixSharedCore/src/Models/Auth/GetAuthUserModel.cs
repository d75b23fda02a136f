using System.Collections.Generic;
using System.Security.Claims;

namespace PelveTix.Shared.Core.Models.Auth
{
    /// <summary>
    /// User with claims and roles. The constructor creates the lists so callers can add to them
    /// without null checks.
    /// </summary>
    public class GetAuthUserModel : GetAuthUserBaseModel
    {
        public GetAuthUserModel()
        {
            UserClaims = new List<Claim>();
            RoleClaims = new List<Claim>();
            RoleIds = new List<string>();
        }

        public List<Claim> UserClaims { get; set; }

        public List<Claim> RoleClaims { get; set; }

        public List<string> RoleIds { get; set; }
    }
}
