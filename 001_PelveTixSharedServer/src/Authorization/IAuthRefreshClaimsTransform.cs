using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Security.Claims;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Shared.Server.Authorization
{
    public interface IAuthRefreshClaimsTransform
    {
        /// <summary>
        /// Ordering key among refresh transforms. A null result from GetUserClaimsToAdd adds no
        /// claims.
        /// </summary>
        double SortOrder { get; }

        /// <summary>
        /// Return the user claims to add, if null return nothing
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="principal"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        IEnumerable<AuthClaimModel> GetUserClaimsToAdd(HttpContext httpContext, ClaimsPrincipal principal, string userName);
    }
}
