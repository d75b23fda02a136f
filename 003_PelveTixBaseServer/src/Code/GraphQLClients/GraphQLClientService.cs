/*
 * Runs GraphQL queries against one endpoint, optionally authorised with an OAuth
 * client-credentials bearer token. Each query builds a fresh client through CreateClient, which
 * asks GetAccessTokenBearerString for a token. That method reuses the token cached in this
 * instance's fields until NeedToGetNewAccessToken reports it expired, and otherwise fetches a new
 * one synchronously through GetAccessToken and the discovery and token endpoints. With absent or
 * incomplete token settings, requests go out without an Authorization header. GetQueryResult
 * blocks on the async query and deserializes the returned data into the requested type.
 */
using GraphQL.Client;
using GraphQL.Common.Request;
using IdentityModel.Client;
using System;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace PelveTix.Base.Server.Code.GraphQLClients
{
    public class GraphQLClientService
    {
        /// <summary>
        /// Per instance, so each instance keeps its own cached token and its timing. Starts at MinValue,
        /// which NeedToGetNewAccessToken treats as "no token yet".
        /// </summary>
        private DateTime _accessTokenIssuerDate = DateTime.MinValue;
        /// <summary>
        /// Lifetime in seconds reported for the cached token. Zero means none has been fetched and
        /// forces a fetch.
        /// </summary>
        private long _latestAccessTokenExpireInSec = 0;

        private readonly AuthApiTokenSettings _authApiTokenSettings;
        private readonly ILogger _logger;

        string _apiUrl { get; }

        /// <summary>
        /// The token settings are optional; null makes every request anonymous because
        /// ValidateAccessTokenParams then returns false.
        /// </summary>
        public GraphQLClientService(string apiUrl, ILogger memoryLogger, AuthApiTokenSettings authApiTokenSettings = null)
        {
            _apiUrl = apiUrl;
            _authApiTokenSettings = authApiTokenSettings;
            _logger = memoryLogger;
        }
        public string ClientId
        {
            get
            {
                return _authApiTokenSettings?.ClientId;
            }
        }
        /// <summary>
        /// The token check runs for each client created, so once per query. An exception from
        /// fetching the token propagates out of here before any query is sent.
        /// </summary>
        private GraphQLClient CreateClient()
        {
            var graphQlClient = new GraphQLClient(_apiUrl, new GraphQLClientOptions { });

            _logger.LogDebug("Created GraphQLClient with url:" + _apiUrl);

            var accessToken = GetAccessTokenBearerString();
            if (!String.IsNullOrEmpty(accessToken))
            {
                _logger.LogDebug("Bearer Token Used!");
                var bearer = $"bearer {accessToken}";
                graphQlClient.DefaultRequestHeaders.Add("Authorization", bearer);
            }
            else
            {
                _logger.LogDebug("Bearer Token not Used!");
            }
            return graphQlClient;
        }
        /// <summary>
        /// Yields null when the settings are incomplete, the cached token while it is still valid,
        /// or a freshly fetched one. A failed fetch is rethrown wrapped, so callers get a token,
        /// null or an exception.
        /// </summary>
        public string GetAccessTokenBearerString()
        {
            string accessToken = null;
            if (ValidateAccessTokenParams())
            {
                if (NeedToGetNewAccessToken())
                {
                    var result = GetAccessToken();
                    if (result.IsSuccess)
                    {
                        accessToken = result.AccessToken;
                    }
                    else
                    {
                        throw new Exception("Error when trying to get Access Token", result.Exception);
                    }
                }
                else
                {
                    // Reuses this instance's cached token while it is still within its lifetime.
                    accessToken = _latestAccessToken;
                }
            }
            return accessToken;
        }
        /// <summary>
        /// Per instance; a token fetched with this instance's settings is reused by this instance
        /// until it expires.
        /// </summary>
        private string _latestAccessToken;
        /// <summary>
        /// Blocks the caller on the async fetch and reports failure through IsSuccess false instead
        /// of throwing. The three cache fields are updated together, and only on success.
        /// </summary>
        public AccessTokenResult GetAccessToken()
        {
            AccessTokenResult accessTokenResult = new AccessTokenResult();
            try
            {
                var task = Task.Run(async () => await GetAccessTokenAsync());
                task.Wait();
                if (task.Result != null)
                {
                    accessTokenResult.AccessToken = task.Result.AccessToken;
                    accessTokenResult.IsSuccess = true;
                    _latestAccessToken = task.Result.AccessToken;
                    // The issue time is moved back five seconds so the token counts as expired
                    // slightly early. For example, a token with ExpiresInSec 3600 fetched at
                    // 10:00:00 is stored as issued at 09:59:55 and replaced after 10:59:55.
                    _accessTokenIssuerDate = DateTime.Now.AddSeconds(-5);
                    _latestAccessTokenExpireInSec = task.Result.ExpiresInSec;
                }
            }
            catch (Exception e)
            {
                var errorString = GraphQLClientService.HandleExceptionToString(e);
                accessTokenResult.Exception = e;
                accessTokenResult.ExceptionString = errorString;
                _logger.LogError(e, "GetAccessToken failed! Error:" + errorString);
            }
            return accessTokenResult;
        }
        /// <summary>
        /// Reads the token endpoint from the discovery document at AccessTokenEndPoint, then
        /// requests a client-credentials token for Scope. An error from either step is thrown as an
        /// Exception carrying the server's error text.
        /// </summary>
        public async Task<AccessTokenAsyncResult> GetAccessTokenAsync()
        {
            var disco = await DiscoveryClient.GetAsync(_authApiTokenSettings.AccessTokenEndPoint);
            if (disco.IsError)
            {
                throw new Exception(disco.Error);
            }
            else
            {
                var tokenClient = new TokenClient(
                    disco.TokenEndpoint,
                    _authApiTokenSettings.ClientId,
                    _authApiTokenSettings.Secret);

                var tokenResponse = await tokenClient.RequestClientCredentialsAsync(
                    _authApiTokenSettings.Scope);

                if (tokenResponse.IsError)
                {
                    throw new Exception(tokenResponse.Error);
                }
                else
                {
                    return new AccessTokenAsyncResult()
                    {
                        AccessToken = tokenResponse.AccessToken,
                        ExpiresInSec = tokenResponse.ExpiresIn,
                        TokenType = tokenResponse.TokenType
                    };
                }
            }
        }
        #region Common
        /// <summary>
        /// Joins the messages of the exception and of up to three nested inner exceptions, one per
        /// line, and drops anything deeper. For A wrapping B wrapping C, the text is A, then
        /// "InnerException: B", then ", C".
        /// </summary>
        public static string HandleExceptionToString(Exception exception)
        {
            string error = exception.Message;
            if (exception.InnerException != null)
            {
                error += Environment.NewLine + "InnerException: " + exception.InnerException.Message;
                if (exception.InnerException.InnerException != null)
                {
                    error += Environment.NewLine + ", " + exception.InnerException.InnerException.Message;
                    if (exception.InnerException.InnerException.InnerException != null)
                    {
                        error += Environment.NewLine + ", " + exception.InnerException.InnerException.InnerException.Message;
                    }
                }
            }
            return error;
        }
        /// <summary>
        /// All four settings must be non-empty for a token to be requested. A partial configuration
        /// falls back to sending no token.
        /// </summary>
        private bool ValidateAccessTokenParams()
        {
            if (_authApiTokenSettings != null
                && !string.IsNullOrEmpty(_authApiTokenSettings.AccessTokenEndPoint)
                && !string.IsNullOrEmpty(_authApiTokenSettings.ClientId)
                && !string.IsNullOrEmpty(_authApiTokenSettings.Secret)
                && !string.IsNullOrEmpty(_authApiTokenSettings.Scope))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true when a cache field is still unset: no token, a zero lifetime, or an issue
        /// date not past the fixed cutoff, which excludes the MinValue start. It also returns true
        /// when issue time plus lifetime has already passed.
        /// </summary>
        private bool NeedToGetNewAccessToken()
        {
            if (!string.IsNullOrEmpty(_latestAccessToken)
                && (_latestAccessTokenExpireInSec > 0)
                && (_accessTokenIssuerDate > new DateTime(2000, 1, 1)))
            {
                var currentTime = DateTime.Now;
                if (_accessTokenIssuerDate.AddSeconds(_latestAccessTokenExpireInSec) < currentTime)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Disposes the client after each call and returns the response's Data serialized as a JSON
        /// string. It returns null when the response or its Data is null.
        /// </summary>
        public async Task<string> GetQueryResultAsync(string query, object variables = null)
        {
            using (var graphQlClient = CreateClient())
            {
                var request = new GraphQLRequest
                {
                    Query = query,
                    Variables = variables
                };

                var reponse = await graphQlClient.PostAsync(request);
                if (reponse != null && reponse.Data != null)
                {
                    return reponse.Data.ToString();
                }
                return null;
            }
        }
        /// <summary>
        /// Waits on a thread-pool task so synchronous code can call it. Task.Wait wraps failures in
        /// an AggregateException, which is logged with its inner messages and rethrown.
        /// </summary>
        public T GetQueryResult<T>(string query, object variables = null)
        {
            try
            {
                var task = Task.Run(async () => await GetQueryResultAsync(query, variables));
                task.Wait();
                if (task.Result != null)
                {
                    return JsonConvert.DeserializeObject<T>(task.Result);
                }
            }
            catch (Exception e)
            {
                var errorString = GraphQLClientService.HandleExceptionToString(e);
                _logger.LogError(e, "GetQueryResult failed! Error: " + errorString);
                throw e;
            }

            // A null data string yields a newly constructed T rather than null, which needs T to
            // have a parameterless constructor.
            return (T)Activator.CreateInstance(typeof(T));
        }

        #endregion Common

        /// <summary>
        /// Appends the graphql path and adds a slash only when it is missing, so both "base" and
        /// "base/" become "base/graphql".
        /// </summary>
        public static string GetGraphQLApiUrl(string authServerUrl)
        {
            var apiUrl = authServerUrl;
            if (!apiUrl.EndsWith("/"))
            {
                apiUrl += "/";
            }
            apiUrl += "graphql";
            return apiUrl;
        }
    }
    public class AccessTokenAsyncResult
    {
        public string AccessToken { get; set; }
        public long ExpiresInSec { get; set; }
        public string TokenType { get; set; }
    }
    /// <summary>
    /// On success AccessToken is set and IsSuccess is true. On failure IsSuccess stays false and
    /// Exception and ExceptionString describe the error.
    /// </summary>
    public class AccessTokenResult
    {
        public string AccessToken { get; set; }
        public bool IsSuccess { get; set; }
        public Exception Exception { get; set; }
        public string ExceptionString { get; set; }
    }
}
