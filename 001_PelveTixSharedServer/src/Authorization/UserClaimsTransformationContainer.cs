using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Shared.Server.Authorization
{
    /// <summary>
    /// Used to store in cache both user name and the user claims
    /// This is used with IClaimsTransformation (see OnRefreshPrincipalAsync)
    /// This is also called when we manually refresh the user claims (see CookieSignInOrOut.RefreshUserClaims)
    /// </summary>
    public class UserClaimsTransformationContainer
    {
        /// <summary>
        /// Claims start as an empty list, so readers see null only if a caller assigns null.
        /// </summary>
        public UserClaimsTransformationContainer()
        {
            this.Claims = new List<AuthClaimModel>();
        }

        /// <summary>
        /// User's user name 
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// User's claims
        /// </summary>
        public IEnumerable<AuthClaimModel> Claims { get; set; }
    }
}
