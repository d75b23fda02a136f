using Microsoft.AspNetCore.Http;

namespace PelveTix.Shared.Server.Authorization
{
    /// <summary>
    /// Entries are keyed by user name. Get and Delete take the name, and Store takes it from the
    /// container's UserName.
    /// </summary>
    public interface IAuthClaimsTransformationStorageHandler
    {
        /// <summary>
        /// Get the user claims transformation container from cache
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        UserClaimsTransformationContainer Get(HttpContext httpContext, string userName);

        /// <summary>
        /// Add the user's claims transformation container to cache/session
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="userClaimTransformationContainer"></param>
        void Store(HttpContext httpContext, UserClaimsTransformationContainer userClaimTransformationContainer);

        void Delete(HttpContext httpContext, string userName);
    }
}
