// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    /// <summary>
    /// The address of the auth server's API.
    /// </summary>
    public class AuthClientConnection
    {
        public string ApiUrl { get; set; }
    }

    /// <summary>
    /// The address of the news service and the client credentials to use there.
    /// </summary>
    public class NewsSettingsConnection
    {
        public string ApiUrl { get; set; }
        public string ClientName { get; set; }
        public string ClientSecurityKey { get; set; }
    }

    /// <summary>
    /// The report server the system info goes to, and the credentials to use there.
    /// </summary>
    public class ReportInfoSettingsConnection
    {
        public string ReportServerUrl { get; set; }
        public string AdditionalReportServerUrl { get; set; }
        public string ClientName { get; set; }
        public string ClientSecurityKey { get; set; }
        public string UserApiKey { get; set; }
    }

    /// <summary>
    /// The logging servers (primary and secondary) and the credentials to use there.
    /// </summary>
    public class LoggingSettingsConnection
    {
        public string PrimaryServerUrl { get; set; }
        public string SecondaryServerUrl { get; set; }
        public string ClientName { get; set; }
        public string ClientSecurityKey { get; set; }
    }
}
