// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Net.Http;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    /// <summary>
    /// Sends command messages to the report server: PUT api/CommandMessages at ReportServerUrl,
    /// authorized as the connection's client (Basic) when one is configured.
    /// </summary>
    public class RestClientReportInfoService
    {
        private readonly ReportInfoSettingsConnection _connection;
        private readonly IAuthClientHelper _authClientHelper;
        private readonly AuthApiHelper _authApiHelper;

        public RestClientReportInfoService(ReportInfoSettingsConnection connection, IAuthClientHelper authClientHelper, AuthApiHelper authApiHelper)
        {
            _connection = connection;
            _authClientHelper = authClientHelper;
            _authApiHelper = authApiHelper;
        }

        /// <summary>
        /// True when the server accepted the message (answered it with NoError).
        /// </summary>
        public bool SendCommandMessage(CommandMessageWebContract commandMessageWebContract)
        {
            var url = _authApiHelper.CombineUrl(_connection.ReportServerUrl, "api/CommandMessages");
            string scheme = null;
            string credentials = null;
            if (!string.IsNullOrEmpty(_connection.ClientName))
            {
                scheme = "Basic";
                credentials = _authClientHelper.GetBasicAuthCredentials(_connection.ClientName, _connection.ClientSecurityKey);
            }

            var response = _authApiHelper.Send<CommandMessageWebContract>(_authClientHelper.CreateRestClient(), HttpMethod.Put, url, commandMessageWebContract, scheme, credentials);
            return response != null && response.ResponseStatus == ResponseStatusType.NoError;
        }
    }
}
