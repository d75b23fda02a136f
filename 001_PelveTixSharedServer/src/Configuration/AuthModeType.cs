namespace PelveTix.Shared.Server.Configuration
{
    /// <summary>
    /// Numeric values are grouped by range: remote providers, local modes from 10, auth server at
    /// 100. The names after each member are the other names the code reads for that mode; they
    /// follow it so that ToString gives the member's own name.
    /// </summary>
    public enum AuthModeType
    {
        NotSpecified = 0,
        None = NotSpecified,
        Unknown = NotSpecified,
        OpenIdConnect = 1,
        Unified = OpenIdConnect,
        Cookie = OpenIdConnect,
        /// <summary>No authentication is registered and the GraphQL endpoint is left unprotected.</summary>
        NoProtection = 2,

        LocalInMemory = 10,
        InMemory = LocalInMemory,
        AuthInMemory = LocalInMemory,
        Local = LocalInMemory,
        LocalRemoteAuthServer = 11,
        EmbeddedDB = LocalRemoteAuthServer,
        LocalWithSimuliertenMicrosoftAccountAuth = LocalRemoteAuthServer,
        LocalCustom = 12,
        LocalWithSimuliertenCookieAuth = LocalCustom,
        LocalSimple = 13,
        Simple = LocalSimple,
        AuthOnlyLocalSimpleModel = LocalSimple,
        FenteViaBase = LocalSimple,
        LocalWithSimuliertenWindowsAuth = LocalSimple,

        AuthServer = 100,
        MicrosoftAccount = AuthServer,
    }
}
