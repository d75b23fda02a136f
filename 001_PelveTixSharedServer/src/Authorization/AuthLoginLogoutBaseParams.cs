using Microsoft.AspNetCore.Http;
using System;
using System.Security.Claims;

namespace PelveTix.Shared.Server.Authorization
{
    /// <summary>
    /// Login Logout Base Parameters
    /// </summary>
    public class AuthLoginLogoutBaseParams
    {
        public HttpContext Context { get; set; }

        /// <summary>
        /// The claims principal if it has a user that is authenticated
        /// </summary>
        public ClaimsPrincipal ClaimsPrincipal { get; set; }
        /// <summary>
        /// The handler passes its own service provider here so behaviours can resolve services.
        /// </summary>
        public IServiceProvider ServiceProvider { get; set; }
    }
}
