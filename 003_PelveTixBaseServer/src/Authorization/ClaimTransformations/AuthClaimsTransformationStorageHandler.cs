using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Authorization.ClaimTransformations;

/// <summary>
/// Keeps each user's transformation container in the memory cache for ClaimsSettings'
/// RefreshTimeInMinutes, so the refresh claims are built again once that time has passed.
/// Without a refresh time they stay until deleted.
/// </summary>
public class AuthClaimsTransformationStorageHandler : IAuthClaimsTransformationStorageHandler
{
    private const string CacheKeyPrefix = "AuthClaimsTransformation_";

    private readonly IMemoryCache _memoryCache;
    private readonly ClaimsSettings _claimsSettings;

    public AuthClaimsTransformationStorageHandler(IMemoryCache memoryCache, AppSettings appSettings)
    {
        _memoryCache = memoryCache;
        _claimsSettings = appSettings.ClaimsSettings;
    }

    public UserClaimsTransformationContainer Get(HttpContext httpContext, string userName)
    {
        return _memoryCache.TryGetValue(CacheKeyPrefix + userName, out UserClaimsTransformationContainer? container) ? container! : null!;
    }

    public void Store(HttpContext httpContext, UserClaimsTransformationContainer userClaimTransformationContainer)
    {
        var cacheKey = CacheKeyPrefix + userClaimTransformationContainer.UserName;
        if (_claimsSettings.RefreshTimeInMinutes > 0)
        {
            _memoryCache.Set(cacheKey, userClaimTransformationContainer, TimeSpan.FromMinutes(_claimsSettings.RefreshTimeInMinutes));
        }
        else
        {
            _memoryCache.Set(cacheKey, userClaimTransformationContainer);
        }
    }

    public void Delete(HttpContext httpContext, string userName)
    {
        _memoryCache.Remove(CacheKeyPrefix + userName);
    }
}
