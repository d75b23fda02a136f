// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Sends JSON requests to the PelveTix APIs and reads their JSON answers.
    /// </summary>
    public class AuthApiHelper
    {
        private readonly IAuthContractJsonConverter _jsonConverter;

        public AuthApiHelper(IAuthContractJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
        }

        /// <summary>
        /// The base url and the relative path joined by exactly one "/".
        /// </summary>
        public string CombineUrl(string baseUrl, string relativePath)
        {
            if (string.IsNullOrEmpty(baseUrl))
            {
                throw new InvalidOperationException("The API url is not configured!");
            }

            return baseUrl.TrimEnd('/') + "/" + relativePath.TrimStart('/');
        }

        /// <summary>
        /// Sends the body (if any) as JSON and returns the answer read as T. A status other than
        /// success throws HttpRequestException; an empty answer gives default.
        /// </summary>
        public T Send<T>(IRestPelveTixClient client, HttpMethod method, string url, object body, string authorizationScheme = null, string authorizationValue = null)
        {
            using var request = new HttpRequestMessage(method, url);
            if (body != null)
            {
                request.Content = new StringContent(_jsonConverter.SerializeObject(body), Encoding.UTF8, "application/json");
            }

            if (!string.IsNullOrEmpty(authorizationScheme))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue(authorizationScheme, authorizationValue);
            }

            using var response = client.SendAsync(request, HttpCompletionOption.ResponseContentRead).ConfigureAwait(false).GetAwaiter().GetResult();
            var content = response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"{method} {url} failed with status {(int)response.StatusCode}: {content}", null, response.StatusCode);
            }

            return string.IsNullOrWhiteSpace(content) ? default : _jsonConverter.DeserializeObject<T>(content);
        }
    }
}
