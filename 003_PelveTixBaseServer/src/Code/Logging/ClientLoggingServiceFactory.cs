/*
 * Builds the client used to send log entries, and assembles the fixed properties that describe
 * this application to the logging side. Create returns a REST-backed service only when
 * useTestFacade is false and a primary endpoint URL is given; in every other case it returns an
 * in-memory service. GetLoggingBaseProperties combines app settings, an optional key override and
 * the ids of active tenants read through the default connection string.
 */
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Code.ApiClients.InMemory;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Client.Types;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.SharedImplementations.AuthClient;
using Microsoft.Extensions.Logging;
using System.Linq;

namespace PelveTix.Base.Server.Code.Logging
{
    public class ClientLoggingServiceFactory
    {
        public static IClientLoggingService Create(bool useTestFacade, string endPointUrl, string clientName, string clientSecurityKey, string secondaryEndpointUrl)
        {
            // An empty or null primary URL falls back to the in-memory service even when
            // useTestFacade is false, so the REST client is never built without a primary address.
            if (!useTestFacade && !string.IsNullOrEmpty(endPointUrl))
            {
                // Null client name, security key and secondary URL are turned into empty strings,
                // so the connection object never carries null for them.
                if (string.IsNullOrEmpty(clientName))
                {
                    clientName = string.Empty;
                }

                if (string.IsNullOrEmpty(clientSecurityKey))
                {
                    clientSecurityKey = string.Empty;
                }

                if (string.IsNullOrEmpty(secondaryEndpointUrl))
                {
                    secondaryEndpointUrl = string.Empty;
                }

                var loggingSettingsConnection = new LoggingSettingsConnection()
                {
                    PrimaryServerUrl = endPointUrl,
                    ClientName = clientName,
                    ClientSecurityKey = clientSecurityKey,
                    SecondaryServerUrl = secondaryEndpointUrl
                };

                // One converter instance is shared by both helpers, and a fresh LoggerFactory is
                // built on every call.
                var authContractJsonConverter = new AuthContractJsonConverter();
                var loggerFactory = new LoggerFactory();
                var authContractLogger = new AuthContractLogger(loggerFactory);
                var authClientHelper = new AuthClientHelper(authContractJsonConverter);
                var authApiHelper = new AuthApiHelper(authContractJsonConverter);

                return new RestClientLoggingService(loggingSettingsConnection, authContractLogger, authClientHelper, authApiHelper);               
            }
            else
            {
                return new InMemoryClientLoggingService();
            }
        }

        public static LoggingBaseProperties GetLoggingBaseProperties(string applicationName, string overrideApiKey)
        {
            var appSettings = AppSettingsHelper.GetAppSettings();

            // This literal is kept unless overrideApiKey is non-empty; a null or empty override
            // leaves it in place.
            string apiKey = "YOUR_API_KEY";

            if(!string.IsNullOrEmpty(overrideApiKey))
            {
                apiKey = overrideApiKey;
            }

            string connectionString = SettingsHelper.GetDefaultConnectionString();
            // TenantIds gets one id per cached active tenant, in the order returned; with no
            // tenants it is an empty list.
            var tenants = BaseDbHelper.GetCachedActiveTenants(connectionString);

            var loggingBaseProps = new LoggingBaseProperties()
            {
                ApplicationId = appSettings.ApplicationId,
                ApplicationName = applicationName,
                SystemApplicationType = SystemApplicationType.Api,
                VersionPelveTix = 4,
                SecretVPMonitorPassword = apiKey,
                FriendlyApplicationName = appSettings.FriendlyApplicationName,
                TenantIds = tenants.Select(x => x.Id).ToList()
            };

            return loggingBaseProps;
        }
    }
}
