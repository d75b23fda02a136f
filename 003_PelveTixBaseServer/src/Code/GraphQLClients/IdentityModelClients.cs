using IdentityModel.Client;
using System.Net.Http;
using System.Threading.Tasks;

namespace PelveTix.Base.Server.Code.GraphQLClients
{
    /// <summary>
    /// IdentityModel 3's DiscoveryClient.GetAsync, which IdentityModel 7 offers as an HttpClient
    /// extension: reads the authority's discovery document.
    /// </summary>
    public static class DiscoveryClient
    {
        public static async Task<DiscoveryDocumentResponse> GetAsync(string authority)
        {
            using var httpClient = new HttpClient();
            return await httpClient.GetDiscoveryDocumentAsync(authority);
        }
    }

    /// <summary>
    /// IdentityModel 3's TokenClient(address, clientId, clientSecret) with its client-credentials
    /// request, on IdentityModel 7's HttpClient extension.
    /// </summary>
    public class TokenClient
    {
        private readonly string _address;
        private readonly string _clientId;
        private readonly string _clientSecret;

        public TokenClient(string address, string clientId, string clientSecret)
        {
            _address = address;
            _clientId = clientId;
            _clientSecret = clientSecret;
        }

        public async Task<TokenResponse> RequestClientCredentialsAsync(string scope)
        {
            using var httpClient = new HttpClient();
            return await httpClient.RequestClientCredentialsTokenAsync(new ClientCredentialsTokenRequest
            {
                Address = _address,
                ClientId = _clientId,
                ClientSecret = _clientSecret,
                Scope = scope
            });
        }
    }
}
