namespace PelveTix.Shared.Server.Configuration
{
    /// <summary>
    /// Numeric values are grouped by range: remote providers, local modes from 10, auth server at
    /// 100.
    /// </summary>
    public enum AuthModeType
    {
        NotSpecified = 0,
        OpenIdConnect = 1,
        /// <summary>No authentication is registered and the GraphQL endpoint is left unprotected.</summary>
        NoProtection = 2,

        LocalInMemory = 10,
        LocalRemoteAuthServer = 11,
        LocalCustom = 12,
        LocalSimple = 13,

        AuthServer = 100,

        // Other names the code reads for the modes above.
        None = NotSpecified,
        Unknown = NotSpecified,
        Unified = OpenIdConnect,
        Cookie = OpenIdConnect,
        InMemory = LocalInMemory,
        AuthInMemory = LocalInMemory,
        Local = LocalInMemory,
        EmbeddedDB = LocalRemoteAuthServer,
        LocalWithSimuliertenMicrosoftAccountAuth = LocalRemoteAuthServer,
        LocalWithSimuliertenCookieAuth = LocalCustom,
        Simple = LocalSimple,
        AuthOnlyLocalSimpleModel = LocalSimple,
        FenteViaBase = LocalSimple,
        LocalWithSimuliertenWindowsAuth = LocalSimple,
        MicrosoftAccount = AuthServer,
    }
}
