// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Net.Http;
using System.Threading.Tasks;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;

namespace PelveTix.Auth.Client.SharedInterfaces
{
    /// <summary>
    /// The HTTP client the REST services send their requests through.
    /// </summary>
    public interface IRestPelveTixClient
    {
        void AddDefaultRequestHeader(string name, string value);
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption);
    }

    /// <summary>
    /// A GraphQL client of the auth server.
    /// </summary>
    public interface IGraphQLVPBaseClient
    {
    }

    /// <summary>
    /// Creates the clients and credentials the API services use.
    /// </summary>
    public interface IAuthClientHelper
    {
        string GetBasicAuthCredentials(string userName, string password);
        IGraphQLVPBaseClient CreateGraphQLClient(string endPoint);
        IRestPelveTixClient CreateRestClient();
    }

    /// <summary>
    /// Fetches an access token for the application's sync client.
    /// </summary>
    public interface IAuthClientAccessTokenManager
    {
        AccessTokenResult GetAccessToken();
    }
}
