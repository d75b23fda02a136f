// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    /// <summary>
    /// The client of the central logging service at the connection's servers. Its callers only
    /// create it; they send nothing through it, so it has no operations.
    /// </summary>
    public class RestClientLoggingService : IClientLoggingService
    {
        public RestClientLoggingService(LoggingSettingsConnection connection, IAuthContractLogger logger, IAuthClientHelper authClientHelper, AuthApiHelper authApiHelper)
        {
        }
    }
}
