using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Authorization.ClaimTransformations;

/// <summary>
/// Adds claims to a signed-in user on every request: the claims of the refresh transforms, built
/// once and kept by the storage handler until it lets them go, and the claims of the request
/// transforms, built for each request. Transforms run in ascending SortOrder.
/// </summary>
public class AuthClaimsTransformation : IClaimsTransformation
{
    /// <summary>
    /// Authentication type of the identity that carries the added claims, so a principal is not
    /// transformed twice in one request.
    /// </summary>
    public const string TransformationAuthenticationType = "AuthClaimsTransformation";

    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IAuthClaimsTransformationStorageHandler _storageHandler;
    private readonly IEnumerable<IAuthRefreshClaimsTransform> _refreshClaimsTransforms;
    private readonly IEnumerable<IAuthRequestClaimsTransform> _requestClaimsTransforms;

    public AuthClaimsTransformation(IHttpContextAccessor httpContextAccessor, IAuthClaimsTransformationStorageHandler storageHandler,
        IEnumerable<IAuthRefreshClaimsTransform> refreshClaimsTransforms, IEnumerable<IAuthRequestClaimsTransform> requestClaimsTransforms)
    {
        _httpContextAccessor = httpContextAccessor;
        _storageHandler = storageHandler;
        _refreshClaimsTransforms = refreshClaimsTransforms;
        _requestClaimsTransforms = requestClaimsTransforms;
    }

    public Task<ClaimsPrincipal> TransformAsync(ClaimsPrincipal principal)
    {
        var httpContext = _httpContextAccessor.HttpContext;
        var userName = principal.Username();

        if (httpContext == null
            || principal.Identity?.IsAuthenticated != true
            || string.IsNullOrEmpty(userName)
            || principal.Identities.Any(x => x.AuthenticationType == TransformationAuthenticationType))
        {
            return Task.FromResult(principal);
        }

        var container = _storageHandler.Get(httpContext, userName);
        if (container == null)
        {
            container = new UserClaimsTransformationContainer
            {
                UserName = userName,
                Claims = _refreshClaimsTransforms
                    .OrderBy(x => x.SortOrder)
                    .SelectMany(x => x.GetUserClaimsToAdd(httpContext, principal, userName) ?? Enumerable.Empty<AuthClaimModel>())
                    .ToList()
            };
            _storageHandler.Store(httpContext, container);
        }

        var requestClaims = _requestClaimsTransforms
            .OrderBy(x => x.SortOrder)
            .SelectMany(x => x.GetUserClaimsToAdd(httpContext, principal, userName) ?? Enumerable.Empty<AuthClaimModel>());

        var claimsToAdd = container.Claims
            .Concat(requestClaims)
            .Where(x => !string.IsNullOrEmpty(x.Type) && x.Value != null)
            .Select(x => new Claim(x.Type, x.Value))
            .ToList();

        var transformedPrincipal = principal.Clone();
        transformedPrincipal.AddIdentity(new ClaimsIdentity(claimsToAdd, TransformationAuthenticationType));

        return Task.FromResult(transformedPrincipal);
    }
}
