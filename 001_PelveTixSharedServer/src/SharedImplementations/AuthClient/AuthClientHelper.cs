/*
 * Helper for the auth client that builds HTTP Basic credential strings and creates REST clients
 * wrapped around a new HttpClient.
 */
using System;
using System.Text;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Shared.Server.SharedImplementations.AuthClient
{
    public class AuthClientHelper : IAuthClientHelper
    {
        private IAuthContractJsonConverter _jsonConverter;
        public AuthClientHelper(IAuthContractJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
        }

        public string GetBasicAuthCredentials(string userName, string password)
        {
            // Base64 of "userName:password" in ASCII, for example "a:b" becomes "YTpi"; characters
            // outside ASCII become '?' before encoding.
            var authValue = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{userName}:{password}"));
            return authValue;
        }

        public IGraphQLVPBaseClient CreateGraphQLClient(string endPoint)
        {
            return null;
        }

        public IRestPelveTixClient CreateRestClient()
        {
            // Each call wraps a fresh HttpClient.
            return new RestPelveTix3Client(new System.Net.Http.HttpClient());
        }

        
    }
}
