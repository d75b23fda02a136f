using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Base.Server.Authorization.ClaimTransformations;

/// <summary>
/// Storage handler used while claims transformation is off: there is nothing to keep, so nothing
/// is ever found.
/// </summary>
public class AuthClaimsTransformationDummyStorageHandler : IAuthClaimsTransformationStorageHandler
{
    public UserClaimsTransformationContainer Get(HttpContext httpContext, string userName) => null!;

    public void Store(HttpContext httpContext, UserClaimsTransformationContainer userClaimTransformationContainer)
    {
    }

    public void Delete(HttpContext httpContext, string userName)
    {
    }
}
