/*
 * Gets a client-credentials access token from an OpenID Connect provider by reading its discovery
 * document for the token endpoint and then requesting a token with the configured client id,
 * secret and scope. Both calls block the caller until they finish, and any error reported by
 * either response is thrown as an Exception carrying the error text.
 */
using System;
using IdentityModel.Client;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Shared.Server.SharedImplementations.AuthClient
{
    public class AuthClientAccessTokenManager : IAuthClientAccessTokenManager
    {
        private readonly AccessTokenSettings _accessTokenSettings;
        public AuthClientAccessTokenManager(AccessTokenSettings accessTokenSettings)
        {
            _accessTokenSettings = accessTokenSettings;
        }

        public AccessTokenResult GetAccessToken()
        {
            // A new HttpClient is created on each call.
            var httpClient = new System.Net.Http.HttpClient();
            // AccessTokenEndPoint is used as the authority whose discovery document gives the
            // token endpoint.
            var discoveryDoc = httpClient.GetDiscoveryDocumentAsync(_accessTokenSettings.AccessTokenEndPoint)
                .ConfigureAwait(false).GetAwaiter().GetResult();
            if (discoveryDoc.IsError)
            {
                throw new Exception(discoveryDoc.Error);
            }

            var tokenResponse = httpClient.RequestClientCredentialsTokenAsync(new ClientCredentialsTokenRequest
            {
                Address = discoveryDoc.TokenEndpoint,
                ClientId = _accessTokenSettings.ClientId,
                ClientSecret = _accessTokenSettings.Secret,
                Scope = _accessTokenSettings.Scope,
            }).ConfigureAwait(false).GetAwaiter().GetResult();

            if (tokenResponse.IsError)
            {
                throw new Exception(tokenResponse.Error);
            }
            
            // ExpiresInSec is the lifetime in seconds reported by the token response.
            return new AccessTokenResult
                {
                    AccessToken = tokenResponse.AccessToken,
                    ExpiresInSec = tokenResponse.ExpiresIn,
                    TokenType = tokenResponse.TokenType
                };
        }
    }
}
