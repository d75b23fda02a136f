/*
 * Adapts an HttpClient to the IRestPelveTixClient interface by adding default headers and sending
 * requests through it.
 */
using System.Net.Http;
using System.Threading.Tasks;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Shared.Server.SharedImplementations.AuthClient
{
    /// <summary>
    /// Thin IRestPelveTixClient adapter that forwards directly to the wrapped HttpClient.
    /// </summary>
    public class RestPelveTix3Client :  IRestPelveTixClient
    {
        private HttpClient _httpClient;

        public RestPelveTix3Client(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void AddDefaultRequestHeader(string name, string value)
        {
            // The header is added to the client's defaults, so it is sent with every later request
            // through this client; an invalid header name throws.
            _httpClient.DefaultRequestHeaders.Add(name, value);
        }

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption)
        {
            return _httpClient.SendAsync(request, completionOption);
        }
    }
}
