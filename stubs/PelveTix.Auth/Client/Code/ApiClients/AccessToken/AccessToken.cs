// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    /// <summary>
    /// Where and as which client to ask for an access token (client credentials).
    /// </summary>
    public class AccessTokenSettings
    {
        public string AccessTokenEndPoint { get; set; }
        public string ClientId { get; set; }
        public string Secret { get; set; }
        public string Scope { get; set; }
    }

    public class AccessTokenResult
    {
        public string AccessToken { get; set; }
        public int ExpiresInSec { get; set; }
        public string TokenType { get; set; }
    }

    /// <summary>
    /// Hands out the access token of the sync client, fetching a new one through the token
    /// manager only when there is none or it expires within a minute. The token is shared by all
    /// instances.
    /// </summary>
    public class AccessTokenService
    {
        private static readonly object Lock = new object();
        private static AccessTokenResult _token;
        private static DateTime _expiresUtc;

        private readonly IAuthClientAccessTokenManager _accessTokenManager;

        public AccessTokenService(IAuthClientAccessTokenManager accessTokenManager)
        {
            _accessTokenManager = accessTokenManager;
        }

        public AccessTokenResult GetAccessToken()
        {
            lock (Lock)
            {
                if (_token == null || DateTime.UtcNow.AddMinutes(1) >= _expiresUtc)
                {
                    _token = _accessTokenManager.GetAccessToken();
                    _expiresUtc = DateTime.UtcNow.AddSeconds(_token.ExpiresInSec);
                }

                return _token;
            }
        }
    }
}
